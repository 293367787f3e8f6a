namespace FendaFen
{
    /// <summary>
    /// Piece atlas; InventoryDisplay indexes its two-slot array with value - 1.
    /// </summary>
    public enum AtlasChessModel
    {
        ChessPiecesAtlas = 1,
        FramBGAtlas = 2,
    }
}
