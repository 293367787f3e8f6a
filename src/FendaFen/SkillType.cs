/*
 * Four implicitly numbered values, from SkillStopHP as 0 to SkillRedAct as 3.
 */
namespace FendaFen
{
    public enum SkillType
    {
        SkillStopHP,
        SkillStopSkillAcTag,
        SkillAddAct,
        SkillRedAct,
    }
}
