namespace FendaFen
{
    /// <summary>
    /// Counter ids of StatisticalChessData.GetEachItem: the item id itself, and for the colours
    /// the 1-based colour number sent to the battle log.
    /// </summary>
    public enum KC_Chess_ID
    {
        Chess0 = 1,
        Chess1 = 2,
        Chess2 = 3,
        Chess3 = 4,
        Chess4 = 5,
        Chess5 = 6,
        ITEM_ID101 = 101,
        ITEM_ID204 = 204,
        ITEM_ID205 = 205,
        ITEM_ID206 = 206,
        ITEM_ID207 = 207,
        ITEM_ID208 = 208,
        ITEM_ID209 = 209,
        ITEM_ID210 = 210,
        ITEM_ID211 = 211,
        ITEM_ID212 = 212,
        ITEM_ID213 = 213,
        ITEM_ID214 = 214,
        ITEM_ID215 = 215,
        ITEM_ID216 = 216,
        ITEM_ID220 = 220,
        ITEM_ID301 = 301,
        ITEM_ID302 = 302,
    }
}
