-- ResponseDispatch: C# hands every server reply but 17 and 2151 to dispatch(id, buf), with buf
-- past the header. No reply body is read: no layout is defined for one.
ResponseDispatch = ResponseDispatch or {}
ResponseDispatch.count = ResponseDispatch.count or {}

function ResponseDispatch.dispatch(id, buf)
    ResponseDispatch.last = id
    ResponseDispatch.count[id] = (ResponseDispatch.count[id] or 0) + 1
    if Network.waiting == id then
        Network.waiting = nil
    end
    -- 2 answers the login on the game server.
    if id == 2 then
        Network.loggedIn = true
        Network.connected = true
    end
    Framework.Util.Log("[ResponseDispatch] reply " .. tostring(id))
end

return ResponseDispatch
