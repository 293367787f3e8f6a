namespace FendaFen
{
    /// <summary>
    /// Where a cell is fed from; NONE (the default) means nothing feeds it.
    /// </summary>
    public enum ChessDropPos
    {
        NONE,
        INIT,
        Left,
        Right,
        Centre,
    }
}
