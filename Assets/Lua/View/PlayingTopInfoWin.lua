-- PlayingTopInfoWin: steps or time, score and goals. Awake fills the fields
-- MainGameManager.SetPlayingTopInfoWin reads.
PlayingTopInfoWin = PlayingTopInfoWin or {}

function PlayingTopInfoWin.Awake(go)
    SceneManager.FillView(PlayingTopInfoWin, go, {
        { "m_BtnStop" }, { "m_LbCountValue", CS.UILabel }, { "m_LvClearanceTrem", CS.UILabel },
        { "m_LbScoredValue", CS.UILabel }, { "ClearnConditionsObj" }, { "ConditionShapeObj" },
        { "ProgressBar", CS.UISlider }, { "m_SprStep" }, { "m_SprLine" }, { "m_SprLine_Bg" },
    })
end
