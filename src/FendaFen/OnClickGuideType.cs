namespace FendaFen
{
    /// <summary>
    /// Cast from the guide step's OnClickGuideType number.
    /// </summary>
    public enum OnClickGuideType
    {
        BoardStatic = 0,
        WaitTimeSkillOverDelayBoardStatic = 1,
    }
}
