-- BagCore: the player's items (Data/Player.lua's bag), loaded at boot by Logic/GameManager.
BagCore = BagCore or {}

function BagCore.FindItemCount(id)
    local bag = CS.Player().bag or {}
    return bag[id] or 0
end

-- Uses k of item id in a battle and logs it.
function BagCore.useItemInBattle(id, k)
    local player = CS.Player()
    player.bag = player.bag or {}
    player.bag[id] = math.max(0, (player.bag[id] or 0) - k)
    BattleLogMgr.useItem(id, k)
end
