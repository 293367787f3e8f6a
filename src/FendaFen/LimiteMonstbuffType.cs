namespace FendaFen
{
    /// <summary>
    /// Key of SkillTypeDataControl's buff table; no value is named anywhere.
    /// </summary>
    public enum LimiteMonstbuffType
    {
    }
}
