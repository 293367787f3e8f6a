namespace FendaFen
{
    /// <summary>
    /// Win condition of a level, cast from the level table's GameType columns.
    /// </summary>
    public enum ClearanceType
    {
        BattleScore = 1,
        BattleBoss = 2,
        BattleGetChess = 3,
        BattleDrop = 4,
    }
}
