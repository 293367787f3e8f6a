-- LoginWin: the login window's Lua side (GotoLogin opens it; LuaResource and DataManager call it).
LoginWin = LoginWin or {}

-- Called by LuaBehaviour.OnLoaded when the window opens.
function LoginWin.Awake(go)
    LoginWin.gameObject = go
end

function LoginWin.UpdateLuaPercent(pct, down, total)
    LoginWin.percent = pct
    LoginWin.down = down
    LoginWin.total = total
    CS.Log("LoginWin.UpdateLuaPercent " .. tostring(pct))
end

function LoginWin.HandleLuaDownloadError(s)
    LoginWin.lastError = s
    CS.Log("LoginWin.HandleLuaDownloadError " .. tostring(s))
end

-- There is no platform SDK with an exit dialog of its own.
function LoginWin.hasSdkExit()
    return false
end

function LoginWin.ExitGameWinTag()
    LoginWin.exitTag = true
end
