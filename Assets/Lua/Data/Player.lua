-- The player's state that the server would send: role, user, stage, bag and item prices.
-- CS.Player() reads it once; RoleCore, UserCore, StageCore (Logic/Require), BagCore and
-- DataManager.GetItemGlod serve it to C#.
--
-- Levels (Data/Act1.json, all on hero curHeroId, SubMissIndex 1). To start one after EnterGame: set
-- DataManager.SelectSubLevel to the id and DataManager.SelectLevel to its name, open the windows
-- (CS.Panel():ShowWin of PlayInfoWin, PlayingTopInfoWin, PlayingOperationWin, and
-- SceneManager.ChangeSceneByName("SCENE_WINCONDITIONINFOWIN", 2, false)), then
-- Framework.Util.EnterBattle().
--   1001  score 300 (BattleScore), 20 steps
--   1002  score 300 (BattleScore), 60 seconds
--   1003  boss: monster 2001 (2x2 at 3,3, 30 HP) (BattleBoss), 25 steps
--   1004  collect 20 pieces of colour 1 (BattleGetChess, VictoryReq 1), 20 steps
--   1005  drop items: 3 of item 3106003 picked up on the bottom row (BattleDrop, VictoryReq 2), 25 steps
--   1006  1001 with the guide (GuideCatalog 1): drag (5,1) up, then tap (4,4)
return {
    curHeroId = "100",
    recommendRole = false,
    openStageId = 1006,
    user = { name = "Tester", vip = 0 },
    -- props: 1 attack on monsters, 2 Shen, 3 ShengHF, 4 score per piece,
    -- 5 skill power per step, 6 maximum skill power (EnumRoleProperty).
    roles = {
        [100] = {
            level = 1,
            props = { [1] = 10, [2] = 10, [3] = 0, [4] = 10, [5] = 10, [6] = 100 },
            skills = { 1001 },
            active = { 1001, -1, -1, -1 },
            equipLevels = { 0, 0, 0, 0 },
        },
        -- Hero 101's skills add steps (1101), break walls or gases (1102) and turn a tapped piece
        -- into a bomb (1103); skills[1] and active[1] name the main skill.
        [101] = {
            level = 1,
            props = { [1] = 10, [2] = 10, [3] = 0, [4] = 10, [5] = 10, [6] = 100 },
            skills = { 1101, 1102, 1103 },
            active = { 1101, -1, -1, -1 },
            equipLevels = { 0, 0, 0, 0 },
        },
    },
    -- 3100301 clear monsters, 3100302 hammer, 3100303 shuffle.
    bag = { [3100301] = 3, [3100302] = 3, [3100303] = 3 },
    itemGold = { [3100301] = 20, [3100302] = 10, [3100303] = 15 },
}
