-- ShareUtil: notices shown to the player. C# calls disConnectNotice when a request cannot be
-- sent because the game socket is down.
ShareUtil = ShareUtil or {}

-- Keeps the notice (and the id of the request that could not go out) for the screen to show.
function ShareUtil.disConnectNotice(text, msgId)
    ShareUtil.notice = text
    ShareUtil.noticeMsgId = msgId
    Framework.Util.Log("[ShareUtil] disconnect notice: " .. tostring(text) .. " " .. tostring(msgId))
end

return ShareUtil
