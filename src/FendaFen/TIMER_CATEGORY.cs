namespace FendaFen
{
    /// <summary>
    /// TimePeriod table a timer is kept in; callers also read them back by number
    /// (TimePeriod.Get(3), Get(4)).
    /// </summary>
    public enum TIMER_CATEGORY
    {
        GUIDE_TIME = 3,
        SKILLTIPS = 4,
    }
}
