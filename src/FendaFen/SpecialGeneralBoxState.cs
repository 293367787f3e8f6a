/*
 * Three implicitly numbered values; INIT is 0, so it is an unset field's value.
 */
namespace FendaFen
{
    public enum SpecialGeneralBoxState
    {
        INIT,
        HEROSKILL,
        MONSTSKILL,
    }
}
