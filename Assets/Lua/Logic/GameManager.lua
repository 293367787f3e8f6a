-- Boot module: GameManager.cs runs it first (InitNew, GotoLogin). It defines the CS helper table
-- and the Lua modules C# calls at boot: GameManager (its GameObject's name, through
-- LuaBehaviour.CallMethod) and PlotCore; the list at the end runs the other modules' files. Each
-- module keeps its state when a file runs a second time.

luanet.load_assembly("Game")
luanet.load_assembly("Stubs")

-- CS: Lua's way to C#. The managers are fetched on every call: at boot some are not added yet.
CS = CS or {}
CS.LuaHelper = luanet.import_type("Framework.LuaHelper")
CS.MainGameManager = luanet.import_type("FendaFen.MainGameManager")
CS.ChessBoardManager = luanet.import_type("FendaFen.ChessBoardManager")
CS.Util = luanet.import_type("Framework.Util")
CS.Application = luanet.import_type("UnityEngine.Application")
CS.Object = luanet.import_type("UnityEngine.Object")
CS.UILabel = luanet.ctype(luanet.import_type("UILabel"))
CS.UITexture = luanet.ctype(luanet.import_type("UITexture"))
CS.UISprite = luanet.ctype(luanet.import_type("UISprite"))
CS.UISlider = luanet.ctype(luanet.import_type("UISlider"))
CS.LuaDir = CS.Application.dataPath .. "/Lua/"
CS.DataDir = CS.LuaDir .. "Data/"

function CS.Panel() return CS.LuaHelper.GetPanelManager() end
function CS.Net() return CS.LuaHelper.GetNetManager() end
function CS.Res() return CS.LuaHelper.GetResManager() end
function CS.Game() return CS.LuaHelper.GetGameManager() end
function CS.Main() return CS.MainGameManager.Instance end

function CS.Log(text)
    CS.Util.Log(tostring(text))
end

-- The whole text of a file, or nil when it cannot be read.
function CS.ReadText(file)
    local f = io.open(file, "rb")
    if f == nil then
        return nil
    end
    local text = f:read("a")
    f:close()
    return text
end

-- The file of Lua module <name> (a/b) on the search paths DoFile uses, or nil.
function CS.Find(name)
    return package.searchpath(name, package.path)
end

-- The player's state from Data/Player.lua (an empty table until that file exists), read once.
function CS.Player()
    if CS.player == nil then
        local file = CS.DataDir .. "Player.lua"
        CS.player = CS.ReadText(file) and dofile(file) or {}
    end
    return CS.player
end

GameManager = GameManager or {}

-- Initialises the network state (GameManager.cs calls it before GotoLogin).
function GameManager.OnInitFrameWork()
    Network = Network or {}
    Network.connected = false
    Network.loggedIn = false
    Network.waiting = nil
end

-- Opens the login window; PanelManager and GUIRoot exist by now.
function GameManager.GotoLogin()
    GameManager.loginWin = CS.Panel():ShowWin("LoginWin")
end

-- The view files FinishDownload runs as View/<name> (it skips LoginWin), one result each.
function GameManager.GetLuaViews()
    return "LoginWin", "PlayInfoWin", "PlayingTopInfoWin", "PlayingOperationWin", "WinConditionInfoWin", "HeroProInfoWin"
end

-- End of FinishDownload: the game is entered and the login window closes.
function GameManager.EnterGame()
    GameManager.inGame = true
    if LoginWin.gameObject ~= nil then
        CS.Object.Destroy(LoginWin.gameObject)
        LoginWin.gameObject = nil
    end
    CS.Log("EnterGame")
end

function GameManager.SetLoadingText(labelGo, show)
    labelGo:GetComponent(CS.UILabel).text = show and "Loading..." or ""
end

PlotCore = PlotCore or {}

function PlotCore.HandlePlotDownloadError(s)
    PlotCore.lastError = s
    CS.Log("PlotCore.HandlePlotDownloadError " .. tostring(s))
end

function PlotCore.UpdatePercent(pct, down, total, kind)
    PlotCore.percent = pct
    PlotCore.down = down
    PlotCore.total = total
    PlotCore.kind = kind
end

-- The files the boot runs after this one. Logic/DataManager must run now: C# reads the Sound table
-- right after the boot's files.
for _, name in ipairs({ "Logic/Network", "Common/ShareUtil", "Logic/DataManager", "Core/BagCore" }) do
    dofile(assert(CS.Find(name)))
end
