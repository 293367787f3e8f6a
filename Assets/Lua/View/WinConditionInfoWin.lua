-- WinConditionInfoWin: the level's goal, shown as a battle starts. Awake fills the fields
-- MainGameManager.SetWinConditionInfoWin reads.
WinConditionInfoWin = WinConditionInfoWin or {}

function WinConditionInfoWin.Awake(go)
    SceneManager.FillView(WinConditionInfoWin, go, {
        { "BtnBackground" }, { "OneStarScoreTitleObj" }, { "GetChessObj" }, { "BattleMonsterObj" },
        { "HaveScoredObj" }, { "TimeHaveScoredObj" }, { "GetDropItemObj" },
    })
end
