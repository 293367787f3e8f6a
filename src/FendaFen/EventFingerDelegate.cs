namespace FendaFen
{
    /// <summary>
    /// Action a guide step runs when the player touches the board (ChessBoardManager).
    /// </summary>
    public delegate void EventFingerDelegate();
}
