namespace FendaFen
{
    /// <summary>
    /// A monster buff as read from its MSkillBuff row (MonsterSKillManager.GetBuffResult).
    /// </summary>
    public class CBuffInfo
    {
        /// <summary>
        /// How result is applied. Inteage is 0, so a row whose NumType is neither 1 nor 2 counts as
        /// a plain amount.
        /// </summary>
        public enum EBuffDataType
        {
            Inteage = 0,
            Percentage,
            DropPercent,
        }

        public EBuffDataType ebuffType;
        public int result;
        public string buffname;
        public string bufficon;
    }
}
