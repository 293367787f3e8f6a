-- BattleLogMgr: keeps one C# FendaFen.BattleLogMgr and the current battle's counts.
BattleLogMgr = BattleLogMgr or {}

local function mgr()
    if BattleLogMgr.mgr == nil then
        BattleLogMgr.mgr = FendaFen.BattleLogMgr.New()
    end
    return BattleLogMgr.mgr
end

-- levelId is the sub-level; the main level (DataManager.SelectLevel) is the log's city id.
function BattleLogMgr.createLog(levelId, heroId)
    mgr():createLog(tonumber(DataManager.SelectLevel) or 0, levelId)
    BattleLogMgr.cur = { level = levelId, hero = heroId, hinders = {}, colors = {} }
end

function BattleLogMgr.addHinderLog(id, n)
    local hinders = BattleLogMgr.cur.hinders
    hinders[id] = (hinders[id] or 0) + n
end

function BattleLogMgr.addColorChessLog(colour, n)
    local colors = BattleLogMgr.cur.colors
    colors[colour] = (colors[colour] or 0) + n
end

function BattleLogMgr.useItem(id, n)
    mgr():useItemLog(id, n)
end

-- Sends the log (2053) when connected, else keeps it in PlayerPrefs.
function BattleLogMgr.onEnd(isWin, score)
    mgr():onEnd(isWin, score)
end
