/*
 * Two implicitly numbered values: RENDERQUEUE is 0 and SORTINGORDER is 1.
 */
namespace FendaFen
{
    public enum SortRenderType
    {
        RENDERQUEUE,
        SORTINGORDER,
    }
}
