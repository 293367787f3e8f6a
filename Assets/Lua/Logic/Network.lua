-- Network: the Lua side of the client's two sockets. C# calls SocketConnect, showNetWait and
-- DownloadInfo here, and NetworkManager.CallMethod(func, ...) calls Network[func].
Network = Network or {}

local function log(s)
    Framework.Util.Log("[Network] " .. s)
end

-- Connects the login socket. With no host, the start's setting (--server HOST:PORT, kept in
-- Network.host and Network.port) is used. The port reply then moves the client to the game
-- server (C# LoginCore.GetdoMainPort).
function Network.Connect(host, port, serverId)
    if host == nil then
        host, port = Network.host, Network.port
    end
    if host == nil or host == "" then
        log("no server set")
        return false
    end
    local ip = Framework.Util.DnsGetHost(host)
    if ip == nil then
        log("bad server address " .. tostring(host))
        return false
    end
    Network.loginClosed = false
    Network.portAsked = false
    CS.Net():ConnectPort(ip, port, serverId or AppConst.DoMainId)
    return true
end

-- A socket reported an error or was closed. For the login socket this is the normal end of the
-- login link once the port request (17) went out: its reply moves the client to the game server.
-- Before that the login failed, and the player is told as for a lost game link.
function Network.SocketConnect(isLogin, msg)
    if isLogin and Network.portAsked then
        Network.loginClosed = true
        log("login link closed: " .. tostring(msg))
    elseif isLogin then
        Network.lastError = msg
        log("login link failed: " .. tostring(msg))
        ShareUtil.disConnectNotice(msg)
    else
        Network.connected = false
        Network.loggedIn = false
        Network.lastError = msg
        log("game link lost: " .. tostring(msg))
        ShareUtil.disConnectNotice(msg)
    end
end

-- A request (any id but the heartbeat) is going out; its reply clears the wait.
function Network.showNetWait(msgId)
    Network.waiting = msgId
    if msgId == 17 then
        Network.portAsked = true
    end
end

-- The Lua script update reports a failure (-3: network error).
function Network.DownloadInfo(code, msg)
    Network.downloadCode = code
    Network.downloadMsg = msg
    log("download info " .. tostring(code) .. " " .. tostring(msg))
end

return Network
