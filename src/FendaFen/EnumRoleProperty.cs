namespace FendaFen
{
    /// <summary>
    /// Role property types asked of Lua RoleCore; 1..4 are the ones DataManager asks by number.
    /// </summary>
    public enum EnumRoleProperty
    {
        roleproperty_perAppendSkillPower = 5,
        roleproperty_maxSkillPower = 6,
    }
}
