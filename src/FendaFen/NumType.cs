namespace FendaFen
{
    /// <summary>
    /// Colour of a piece (JewelType, 0-based) or, in map codes and skill arguments, colour + 1;
    /// the level of an obstacle. ZERO..SIX are consecutive and every value is below 10 (code % 10).
    /// </summary>
    public enum NumType
    {
        ZERO = 0,
        ONE = 1,
        TWO = 2,
        THREE = 3,
        FOUR = 4,
        FIVE = 5,
        SIX = 6,
        NONE = 7,
        EIGHT_MAG_T = 8,
        taoguan = 9,
    }
}
