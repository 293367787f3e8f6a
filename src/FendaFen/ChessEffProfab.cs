namespace FendaFen
{
    /// <summary>
    /// Index into ChessEffectSpawner.EffectPrefabs (17 slots), in the order it loads them.
    /// </summary>
    public enum ChessEffProfab
    {
        eff_center_001,
        eff_xc_002,
        eff_xc_004,
        eff_xc_006,
        eff_xc_007,
        eff_xc_008,
        eff_xc_009,
        eff_xc_010,
        eff_xc_011,
        pt_sub_eff01,
        eff_Xctishi_01,
        eff_xc_014,
        eff_xc_015,
        eff_xc_012,
        pt_sub_eff03,
        ScoredTitle,
        SkillTips,
    }
}
