/*
 * Lists three piece animation states, implicitly numbered Idle 0, Title 1, Move 2.
 */
namespace FendaFen
{
    public enum ChessAnimation
    {
        Idle,
        Title,
        Move,
    }
}
