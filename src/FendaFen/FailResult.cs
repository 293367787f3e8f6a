namespace FendaFen
{
    /// <summary>
    /// Fail cause sent to Lua (DataManager.SetFailCause); a dead board sends 407 itself.
    /// </summary>
    public enum FailResult
    {
        None = 0,
        No_Bomb_Bang = 401,
        No_First_Star = 402,
        No_BattleMonst_Die = 403,
        No_Scored_Have = 404,
        No_CountChess_Have = 405,
        No_CountDrop_Have = 406,
    }
}
