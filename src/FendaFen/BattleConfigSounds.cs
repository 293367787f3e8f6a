/*
 * Names the battle's sound effects with fixed integer values, numbered one after another from 301
 * to 323 with no gaps.
 */
namespace FendaFen
{
    /// <summary>
    /// Battle sound ids: the ID column of the Sound table.
    /// </summary>
    public enum BattleConfigSounds
    {
        MAGIC_FLY = 301,
        C_POWER = 302,
        R_POWER = 303,
        ROW_COL_VIDEO = 304,
        BOOM_POWER = 305,
        ROW_COL_BOOM_VIDEO = 306,
        BOOM_COL_VIDEO = 307,
        MONSTER_BOOM_VIDEO = 308,
        BATTLE_CRASH = 309,
        OBSTACLE04_CRASH = 310,
        MOUSE_DIED = 311,
        OBSTACLE01_CRASH = 312,
        OBSTACLECASE = 313,
        MAGIC_POWDER = 314,
        BOMB_BREAK = 315,
        MAGIC_SMASH = 316,
        /// <summary>
        /// Each combo id follows its number: COMBO_n is 313 + n, so COMBO_6 is 313 + 6 = 319.
        /// </summary>
        COMBO_4 = 317,
        COMBO_5 = 318,
        COMBO_6 = 319,
        COMBO_7 = 320,
        COMBO_8 = 321,
        LAST_BONUS_TIME = 322,
        MONKEYANGERY_VIDEO = 323,
    }
}
