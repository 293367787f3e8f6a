namespace FendaFen
{
    /// <summary>
    /// Limit of a level, cast from the level table (1 steps, 2 time; see GameMode.BattleType).
    /// </summary>
    public enum LimiteType
    {
        Battle_Step = 1,
        Battle_Time = 2,
    }
}
