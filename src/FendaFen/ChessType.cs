namespace FendaFen
{
    /// <summary>
    /// Kind of a piece or cell. Map codes are type * 10 + number, so every value is below 100.
    /// Item ids 2xx are 200 + type (MonsterSKillManager, StatisticalChessData.HaveChessType,
    /// PlayingLogData), except PowerChessMAG, which must sit below the bomb: Statistics counts
    /// PowerChessMAG..SpecialGeneralTimeBag as special pieces and CoatDropChessNo..WakanDropChess
    /// as the five drop items (12..16).
    /// </summary>
    public enum ChessType
    {
        GeneralChess = 0,
        Default = GeneralChess,
        NONE = GeneralChess,
        NORMALCHESS = GeneralChess,
        QTYPE_NONE = GeneralChess,
        PowerChessROW = 1,
        PowerChessCOL = 2,
        PowerChessMAG = 3,
        ObstacleWall = 4,
        ObstacleMonst = 5,
        ObstacleYanJ = 6,
        SpecialGeneralChessBomb = 7,
        PowerChessBOOM = 8,
        SpecialGeneralBox = 9,
        SpecialGeneralStepBag = 10,
        SpecialGeneralTimeBag = 11,
        CoatDropChessNo = 12,
        AmomiDropChess = 13,
        EscaladeDropChess = 14,
        CoatDropChess = 15,
        WakanDropChess = 16,
        Item_Ziyuancai = CoatDropChessNo,
        Item_Zongzi = WakanDropChess,
        ObstacleMAGICGAS = 17,
        ObstacCASE = 18,
        Rabish = 19,
        ObstacleGrass = 20,
        ObstacleMouse = 21,
        ROW_COLLUMN_LIGHTING = 22,
    }
}
