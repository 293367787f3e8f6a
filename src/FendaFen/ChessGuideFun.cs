/*
 * Declares three guide values; NotTagChess, the first, is the default.
 */
namespace FendaFen
{
    public enum ChessGuideFun
    {
        NotTagChess,
        MoveTagChess,
        ClickTagChess,
    }
}
