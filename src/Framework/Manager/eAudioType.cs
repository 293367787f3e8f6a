/*
 * Members are numbered from 0 in declared order, so inserting or reordering one changes the number
 * of every member after it.
 */
namespace Framework.Manager
{
    /// <summary>
    /// Which AudioSource of MusicManager a sound goes to.
    /// </summary>
    public enum eAudioType
    {
        /// <summary>
        /// Value 0, the default of any unset eAudioType field.
        /// </summary>
        AudioSourceBGM,
        AudioSourceEffict,
        AudioSourceEffictSpare,
        AudioSourceEffictWall,
        AudioSourceEffictGas,
        AudioSourceEffictCASE,
        AudioSourceEffictChessBomb,
        AudioSourceEffictGeneralBox,
        AudioSourceEffictStepBag,
        AudioSourceEffictTimeBag,
        AudioSourcePowerChess,
        AudioSourceStone,
        AudioSourceCombo,
        AudioSourcePowerDes_R,
        AudioSourcePowerDes_Boom,
        AudioSourcePowerDes_C,
        AudioSourceMonstBattle,
        AudioSourceMouseBattle,
        AudioSourcePaperMove,
        AudioSourcePaperCreat,
        AudioSourceGas,
        AudioSourceLock,
        AudioSourceMouse,
        AudioSourceDesThird,
        AudioSourceTimesYanJ,
        AudioSourceGanelBattleMon,
        AudioSourceGrass,
        /// <summary>
        /// Value 27, the highest; the enum has 28 members, 0 to 27.
        /// </summary>
        AudioSourceGrassDied,
    }
}
