/*
 * Plain holder for cached player progress counters, the current hero id and a Setting reference,
 * with no logic of its own.
 */
namespace Framework.Manager
{
    public class Cache
    {
        public string CurHeroId = string.Empty;
        public int MissLevelMax;
        public int SubLevelMax;
        public int BattleScorerCount;
        public int SubMissIndex;
        public int Hero100Exp;
        public int Hero101Exp;
        public Setting Setting;
    }
}
