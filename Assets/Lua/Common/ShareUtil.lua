-- ShareUtil: notices shown to the player. C# calls disConnectNotice when a request cannot be
-- sent because the game socket is down.
ShareUtil = ShareUtil or {}

-- Keeps the notice (and the id of the request that could not go out) for the screen to show.
function ShareUtil.disConnectNotice(text, msgId)
    ShareUtil.notice = text
    ShareUtil.noticeMsgId = msgId
    Framework.Util.Log("[ShareUtil] disconnect notice: " .. tostring(text) .. " " .. tostring(msgId))
end

-- A use limit of the battle items was reached (n = the VIP table row, 6 hammer, 7 shuffle):
-- the notice kind is kept for the screen to show.
function ShareUtil.setNoticeType(kind, n)
    ShareUtil.noticeType = n
    Framework.Util.Log("[ShareUtil] notice type " .. tostring(kind) .. " " .. tostring(n))
end

return ShareUtil
