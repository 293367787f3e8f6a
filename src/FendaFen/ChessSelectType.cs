/*
 * Two implicitly numbered values: CHESSPIECES is 0 and GETCHESSITEM is 1.
 */
namespace FendaFen
{
    public enum ChessSelectType
    {
        CHESSPIECES,
        GETCHESSITEM,
    }
}
