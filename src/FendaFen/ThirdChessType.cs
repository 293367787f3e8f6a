namespace FendaFen
{
    /// <summary>
    /// Layer over a piece; the layer codes are kind * 10 + layers (1x cage, 2x mouse).
    /// </summary>
    public enum ThirdChessType
    {
        NONE = 0,
        CAGE = 1,
        MOUSE = 2,
    }
}
