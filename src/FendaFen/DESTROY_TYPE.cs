namespace FendaFen
{
    /// <summary>
    /// Phase of a battle: NONE (the default) is ordinary play; POWER_DES and LASTBANG_DES are the
    /// clear-out after a win.
    /// </summary>
    public enum DESTROY_TYPE
    {
        NONE = 0,
        POWER_DES,
        LASTBANG_DES,
    }
}
