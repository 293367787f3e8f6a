-- SceneManager: the windows C# opens and closes by scene id (FuncManagerProxy), run by
-- Logic/Require. open[id] holds the window opened for a scene id until it is closed.
SceneManager = SceneManager or {}
SceneManager.open = SceneManager.open or {}

SceneManager.Scenes = {
    SCENE_WINCONDITIONINFOWIN = "WinConditionInfoWin",
    SCENE_HEROPROINFOWIN = "HeroProInfoWin",
    SCENE_MONSTINFOWIN = "MonstInfoWin",
    SCENE_STEPINFOWIN = "StepInfoWin",
    SCENE_UPGRADEWIN = "UpgradeWin",
}

-- Opens the scene's window. The lost (STEPINFOWIN) and won (UPGRADEWIN) scenes are C#'s only
-- end-of-battle calls into Lua: they also end the battle log and the play log.
function SceneManager.ChangeSceneByName(id, kind, flag)
    local name = SceneManager.Scenes[id]
    if name == nil then
        CS.Log("SceneManager: unknown scene " .. tostring(id))
        return
    end
    if SceneManager.open[id] == nil then
        SceneManager.open[id] = CS.Panel():ShowWin(name)
    end
    if id == "SCENE_STEPINFOWIN" or id == "SCENE_UPGRADEWIN" then
        local win = DataManager.BattleState == true
        BattleLogMgr.onEnd(win, CS.MainGameManager.BattleMgr.BattleScoreCount)
        CS.MainGameManager.PlayingLogData:SetExitType(win and 1 or 0)
    end
end

function SceneManager.ClosePanelByName(id)
    local go = SceneManager.open[id]
    if go ~= nil then
        CS.Object.Destroy(go)
        SceneManager.open[id] = nil
    end
end

-- Whether a window is open: one opened for scene id str, or one named str under GUIRoot.
function SceneManager.PanelWinIsTrue(str)
    if SceneManager.open[str] ~= nil then
        return true
    end
    return luanet.import_type("UnityEngine.GameObject").Find("GUIRoot/" .. tostring(str)) ~= nil
end

-- Fills a window's Lua table from its GameObject for the MainGameManager binders: gameObject,
-- then each field { name, widget type or nil, child path or the name }.
function SceneManager.FillView(view, go, fields)
    view.gameObject = go
    for _, f in ipairs(fields) do
        local child = go.transform:FindChild(f[3] or f[1]).gameObject
        if f[2] ~= nil then
            view[f[1]] = child:GetComponent(f[2])
        else
            view[f[1]] = child
        end
    end
end
