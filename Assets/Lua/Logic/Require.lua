-- Logic/Require: run by GameManager.cs FinishDownload before MainGameManager.Init. It defines the
-- player-state modules C# asks (RoleCore, UserCore, StageCore), the guide and shop entries
-- (GuideCore, ShopWin), the game-state half of DataManager (the boot file defines the tables
-- half), and runs Logic/SceneManager. The state comes from Data/Player.lua and Data/Cache.json.

-- The role table of hero id (C# passes the id as a string, e.g. "100"), or nil.
local function role(hero)
    return (CS.Player().roles or {})[tonumber(hero)]
end

RoleCore = RoleCore or {}

function RoleCore.getCurCacheId()
    return CS.Player().curHeroId
end

function RoleCore.getRoleLevel(hero)
    local r = role(hero)
    return r and r.level or 0
end

function RoleCore.getRolePropertyValue(hero, kind)
    local r = role(hero)
    return r and r.props[kind] or 0
end

function RoleCore.getSkillId(hero, i)
    local r = role(hero)
    return r and r.skills[i] or 0
end

-- The skill in active slot 1-4; -1 for an empty slot.
function RoleCore.getActiveSkills(hero, slot)
    local r = role(hero)
    return r and r.active[slot] or -1
end

function RoleCore.getSkillCount(hero)
    local r = role(hero)
    return r and #r.skills or 0
end

-- true and the four equipment levels, or false for an unknown role.
function RoleCore.getRoleAllEquipLevel(id)
    local r = role(id)
    if r == nil then
        return false
    end
    local e = r.equipLevels
    return true, e[1], e[2], e[3], e[4]
end

function RoleCore.skillIsActive(hero, i)
    local r = role(hero)
    return r ~= nil and (r.active[i] or -1) ~= -1
end

function RoleCore.hasRecommendRole()
    return CS.Player().recommendRole == true
end

UserCore = UserCore or {}

function UserCore.curVipLevel()
    return CS.Player().user.vip
end

function UserCore.getUserName()
    return CS.Player().user.name
end

StageCore = StageCore or {}

function StageCore.GetOpenStageID()
    return CS.Player().openStageId
end

-- Guides come from DataManager's GuideCatalog and GuideDetails tables; no guide screens are
-- written. A catalog row starts when its TriggerType happens (1: a battle starts) on the level its
-- Value1 names. GuideGroup: the ids of the row's GuideDetails steps, comma-separated, in order.
-- GuideCore.step is the step shown; GuideModel.m_bGuiding is true while its layer shows.
GuideCore = GuideCore or {}

function GuideCore.HasGuide(kind)
    GuideCore.group = nil
    local list = CS.LuaHelper.GetDataManager().mGuideCatalogList
    for i = 0, list.Count - 1 do
        local row = list[i]
        if row.TriggerType == kind and row.Value1 == tostring(DataManager.SelectSubLevel) then
            GuideCore.group = {}
            for id in string.gmatch(row.GuideGroup, "%d+") do
                GuideCore.group[#GuideCore.group + 1] = tonumber(id)
            end
            return true
        end
    end
    return false
end

-- Shows step GuideCore.step: its layer, then the finger and the guided move (FraContent).
local function showStep()
    local list = CS.LuaHelper.GetDataManager().mGuideDetailsList
    for i = 0, list.Count - 1 do
        local row = list[i]
        if row.id == GuideCore.group[GuideCore.step] then
            GuideModel.Instance:InitGuideUI()
            CS.MainGameManager.PlayInfoData.IsGuide = true
            CS.ChessBoardManager.Instance:ChessGuide(row.FraContent)
        end
    end
end

function GuideCore.InitGuide()
    GuideCore.step = 1
    showStep()
end

-- Shows the step once the board is still (a mouse moves after a settle) and the battle may enter
-- it (IsOtherGuideOrWait), else asks again a second later; a later level's guide ends the wait.
local function showWhenReady(group)
    local battle = CS.MainGameManager.BattleMgr
    if group ~= GuideCore.group then
        return
    elseif battle:IsConvered() and battle:IsOtherGuideOrWait() then
        showStep()
    else
        CS.Util.Instance:Invoke(1, function() showWhenReady(group) end, nil, nil)
    end
end

-- C# calls it when a step is done: the next step, or the guide's end after the last one.
function GuideCore.GotoNext()
    GuideCore.step = GuideCore.step + 1
    if GuideCore.group[GuideCore.step] ~= nil then
        showWhenReady(GuideCore.group)
    else
        GuideCore.CloseGuideLayer()
    end
end

function GuideCore.CloseGuideLayer()
    GuideModel.m_bGuiding = false
end

-- No shop is written: the request is kept and logged, nothing is bought.
ShopWin = ShopWin or {}

function ShopWin.BuyItemFromOther(id)
    ShopWin.lastRequest = id
    CS.Log("ShopWin.BuyItemFromOther " .. tostring(id))
end

-- DataManager: the fields C# reads (the level to play) and the state it hands back.
DataManager.SelectSubLevel = DataManager.SelectSubLevel or 1001
DataManager.SelectLevel = DataManager.SelectLevel or "1"
DataManager.StrGuiComm = DataManager.StrGuiComm or ""

-- The cache as JSON (C# Framework.Manager.Cache); Data/Cache.json until C# writes it back.
function DataManager.GetCacheTable()
    if DataManager.cacheJson == nil then
        DataManager.cacheJson = CS.ReadText(CS.DataDir .. "Cache.json")
    end
    return DataManager.cacheJson
end

-- Kept in memory only.
function DataManager.SetCacheTableValue(json)
    DataManager.cacheJson = json
end

-- The gold price of item id.
function DataManager.GetItemGlod(id)
    return (CS.Player().itemGold or {})[id] or 0
end

function DataManager.SetPlaying(b)
    DataManager.isPlaying = b
end

function DataManager.SetFailCause(tag, items)
    DataManager.failCause = tag
    DataManager.failItems = items
end

dofile(assert(CS.Find("Logic/SceneManager")))
