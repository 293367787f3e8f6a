/*
 * Two implicitly numbered values: LASTBANG is 0 and NOMOREMOVE is 1.
 */
namespace FendaFen
{
    public enum NoMoreMove
    {
        LASTBANG,
        NOMOREMOVE,
    }
}
