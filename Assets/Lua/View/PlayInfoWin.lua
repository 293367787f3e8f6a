-- PlayInfoWin: the board window. Awake fills the fields MainGameManager.SetPlayInfo reads.
PlayInfoWin = PlayInfoWin or {}

function PlayInfoWin.Awake(go)
    SceneManager.FillView(PlayInfoWin, go, {
        { "m_SelectSpr" }, { "mPlayMap", CS.UITexture }, { "mChessBGObj" }, { "mChessBoardObj" },
        { "mChessPiecesObj" }, { "mChessFrameObj" }, { "mChessPiecesParent" }, { "m_MonstOrYanjiaParent" },
        { "mNoMoreMove" }, { "Effparent" }, { "ChessCrashParent" },
    })
end
