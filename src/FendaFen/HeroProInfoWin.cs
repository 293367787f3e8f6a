/*
 * Info panel that shows the power total and lays out one icon per active skill entry. gameObject
 * must be set before OnCreate runs. OnCreate finds the MonstSkillMod template and shows the Title
 * value only when there are no skills. For each skill, it clones the template through
 * InitSkillBuff and places the clone in rows. SkillStopHP icons take 139 units and other icons 90;
 * rows start at x -83 and step down 45 units from y 69.
 */
using UnityEngine;
using Framework;

namespace FendaFen
{
    public class HeroProInfoWin
    {
        /***********UI***********/
        public GameObject gameObject;
        public GameObject MonstSkillMod;
        public HeroProInfoWin()
        { 
        }

        public void OnCreate()
        {
            MonstSkillMod = gameObject.transform.FindChild("HeroSkillObj/MonstSkillMod").gameObject;
            // StartPosx is the x of the next free slot, H is the 1-based row, and Posx is the x
            // given to the current icon.
            int StartPosx = -83;
            int H = 1;
            int Posx = 1;
            gameObject.transform.FindChild("HeroInfoObj/HpTitle/TitleValue").GetComponent<UILabel>().text = MainGameManager.Instance.m_PlayingOperationWin.PowerSum.ToString();
            gameObject.transform.FindChild("HeroInfoObj/Title/TitleValue").gameObject.SetActive(MainGameManager.Instance.GetPlayingOperationWin().ListSkillType.Count == 0);
            for (int i=0;i< MainGameManager.Instance.GetPlayingOperationWin().ListSkillType.Count;i++)
            {
                // Wide SkillStopHP icons wrap against a limit of 188, and the others against 237.
                if (MainGameManager.Instance.GetPlayingOperationWin().ListSkillType[i].SkillType == SkillType.SkillStopHP)
                {
                    // On a wrap the icon goes to -83 on the new row, and StartPosx is
                    // advanced past it for the next icon.
                    if (StartPosx + 139 > (83 + 105))
                    {
                        StartPosx = -83;
                        H++;
                        Posx = StartPosx;
                        StartPosx += 139;
                    }
                    else
                    {
                        Posx= StartPosx ;
                        StartPosx += 139;
                    }
                }
                else
                {
                    // With four 90-wide icons, the first three go to x -83, 7 and 97. For the
                    // fourth, StartPosx is 187, and 187+90 = 277 exceeds 237. It therefore wraps
                    // to -83 on row 2, at y 24.
                    if (StartPosx + 90 > (83 + 154))
                    {
                        StartPosx = -83;
                        H++;
                        Posx = StartPosx;
                        StartPosx += 90;
                    }
                    else
                    {
                        Posx = StartPosx;
                        StartPosx += 90;
                    }
                }
                GameObject Go = InitSkillBuff( MainGameManager.Instance.GetPlayingOperationWin().ListSkillType[i] );
                Go.transform.localPosition = new Vector3(Posx, 69 - (H - 1) * 45,0);
            }
        }
        /// <summary>
        /// Clones the template under the same parent and resets its position and scale. It picks
        /// the icon from four skill types; any other type leaves IconName empty, and the paths are
        /// built from that empty name. The name texture is 139 wide and shifted right by 70 for
        /// SkillStopHP, otherwise 90 wide. Its height is always 28. These widths match the spacing
        /// used in OnCreate.
        /// </summary>
        public GameObject InitSkillBuff(Framework.Manager.SkillTypeModel skilltypemodel)
        {
            GameObject Go = GameObject.Instantiate(MonstSkillMod) as GameObject;
            Go.transform.parent = MonstSkillMod.transform.parent;
            Go.transform.localPosition = Vector3.zero;
            Go.transform.localScale = Vector3.one;
            string IconName = string.Empty;
            if (skilltypemodel.SkillType == SkillType.SkillStopHP)
            {
                IconName = "Buff_04";
            }else if(skilltypemodel.SkillType == SkillType.SkillStopSkillAcTag)
            {
                IconName = "Buff_03";
            }
            else if (skilltypemodel.SkillType == SkillType.SkillAddAct)
            {
                IconName = "Buff_01";
            }
            else if (skilltypemodel.SkillType == SkillType.SkillRedAct)
            {
                IconName = "Buff_02";
            }
            Go.transform.GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture("ResExport/Textures/Buff/" + IconName);
           UITexture NameSpr = Go.transform.FindChild("Texture").transform.GetComponent<UITexture>();
            NameSpr.mainTexture = LuaHelper.GetResManager().LoadResourceTexture("ResExport/Textures/Buff/" + IconName+ "_name");
            if (skilltypemodel.SkillType == SkillType.SkillStopHP)
            {
                NameSpr.width =139;
                NameSpr.transform.localPosition = new Vector3(70,0,0);
            }
            else
            {
                NameSpr.width = 90;
            }
            NameSpr.height = 28;
            Go.SetActive(true);
            return Go;
        }
    }
}
