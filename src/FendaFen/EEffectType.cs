/*
 * Three implicitly numbered values: Delay is 0, Nodelay 1, DelayMonster 2.
 */
namespace FendaFen
{
    public enum EEffectType
    {
        Delay,
        Nodelay,
        DelayMonster,
    }
}
