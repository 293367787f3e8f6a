/*
 * Runs the chessboard tutorial. ChessGuide parses a '|'-separated key:value step string into guide
 * flags on MainGameManager.PlayInfoData, the finger-hint settings and a talk duration. ShowInfo
 * then spawns the animated finger and arms FingerDelegate with DesFinger. Board input arrives
 * through the OperationBoard methods, which close the guide layer, remove the finger through that
 * delegate, and call CallNextGuide once the step's condition holds. CallNextGuide clears IsGuide
 * and the delegate before asking the guide core for the next step, so the board handlers do
 * nothing while IsGuide stays false.
 */
using UnityEngine;
using System.Collections;
using Framework;
using Framework.Manager;
using Framework.Utils;

namespace FendaFen
{
    public class ChessBoardManager : Singleton<ChessBoardManager>
    {
        /// <summary>
        /// Backing field of FingerDelegate. ShowInfo sets it to DesFinger and CallNextGuide clears
        /// it, so a non-null value means the current step's finger hint can still be removed.
        /// </summary>
        private EventFingerDelegate mFingerDelegate;
        public int EffChessState = 0;//1为左右 2为上下 3 为点击
        /// <summary>
        /// Board cell of the finger hint, read from the EffChessPos key. ShowInfo maps each axis to
        /// a local position by (value - 4) * 78.
        /// </summary>
        public Vector2 EffChessPos = Vector2.zero;
        public GameObject Finger = null;//ResExport/ItemRes/Effect

        /// <summary>
        /// Resets the per-step guide flags, then applies each recognised key:value pair found in
        /// Str and ignores other keys. At the end it starts or extends the talk timer and calls
        /// ShowInfo.
        /// </summary>
        public void ChessGuide(string Str)
        {
            MainGameManager.PlayInfoData.GuideTagRound = Vector4.zero;
            MainGameManager.PlayInfoData.IsTouchControl = false;
            MainGameManager.PlayInfoData.IsNoTagBox = false;
            // The trailing empty alternative makes Matches also return zero-length matches, and
            // the Key.Length check below skips them.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("([^|]+):([^|]+)|");
            System.Text.RegularExpressions.MatchCollection mc = r.Matches(Str);
            for (int i = 0; i < mc.Count; i++)
            {
                string Key = mc[i].Groups[1].Value;
                string Value = mc[i].Groups[2].Value;
                if (Key.Length > 0)
                {
                    if (Key.CompareTo("EffChessPos") == 0)
                    {
                        Value = Value.Trim();
                        // ParseVec2 drops the first and last characters, so the value must be
                        // wrapped; for example "(3, 5)" gives (3, 5).
                        EffChessPos = ParseVec2(Value);
                    }
                    else if (Key.CompareTo("EffChessState") == 0)
                    {
                        EffChessState = int.Parse(Value);
                        // Values 1 and 2 both mean a drag step and 3 means a click step. A value
                        // outside 0 to 3 leaves Chessguidefun as it was, and ShowInfo then spawns
                        // no finger.
                        switch (EffChessState)
                        {
                            case 0:
                                MainGameManager.PlayInfoData.Chessguidefun = ChessGuideFun.NotTagChess;
                                break;
                            case 1:
                            case 2:
                                MainGameManager.PlayInfoData.Chessguidefun = ChessGuideFun.MoveTagChess;
                                break;
                            case 3:
                                MainGameManager.PlayInfoData.Chessguidefun = ChessGuideFun.ClickTagChess;
                                break;
                        }
                    }
                    else if (Key.CompareTo("TagChessList") == 0)
                    {
                        // An all-zero tuple stays Vector4.zero. Otherwise ParseVec4 converts it,
                        // so (4,4,1,1) gives (321, 601, 78, 78).
                        MainGameManager.PlayInfoData.GuideTagRound = ParseVec4(Value);
                    }
                    else if (Key.CompareTo("TalkValue") == 0)
                    {
                        // Strips each [...] span from the talk text and keeps the remaining length
                        // as the character count for the timer. For example, "Hi [b]there[/b]"
                        // loses "[b]" and then "[/b]", leaving "Hi there" with a count of 8.
                        string newstr = string.Empty;
                        newstr = Value;
                        bool n = true;
                        while (n)
                        {
                            int index = newstr.IndexOf('[');
                            int index2 = newstr.IndexOf(']');
                            if (index2 == index && index2 == -1)
                            {
                                n = false;
                            }
                            else
                            {
                                newstr = newstr.Remove(index, (index2 - index + 1));
                            }
                        }
                        count = newstr.Length;
                    }
                    else if (Key.CompareTo("TalkCharsPerSecond") == 0)
                    {
                        TalkCharsPerSecond = float.Parse(Value);
                    }
                    else if (Key.CompareTo("OnClickGuideType") == 0)
                    {
                        OnClickGuideType = (OnClickGuideType)int.Parse(Value);
                    }
                    else if (Key.CompareTo("TouchPos") == 0)
                    {
                        // IsStrZeroVec expects four comma-separated numbers inside one wrapping
                        // character on each side. Any non-zero component turns on touch control
                        // for this step.
                        if (!IsStrZeroVec(Value))
                        {
                            MainGameManager.PlayInfoData.IsTouchControl = true;
                        }
                    }
                    else if (Key.CompareTo("NoTagBox") == 0)
                    {
                        // Only the value 1 enables it; any other number leaves the false set at
                        // the top.
                        MainGameManager.PlayInfoData.IsNoTagBox = int.Parse(Value) == 1 ? true : false;
                    }
                }
            }
            // count and TalkCharsPerSecond are fields, so a step string without those keys reuses
            // the previous step's values. The duration is count / rate plus one, truncated to
            // whole seconds: 8 characters at 4 per second gives 3 seconds. If TimePeriod.Get(3)
            // already returns a period, that time is added to its first entry instead of creating
            // a new period.
            if (TimePeriod.Get(3) == null)
            {
                TimePeriod p = new TimePeriod(System.DateTime.Now, System.DateTime.Now.AddSeconds((int)(count / TalkCharsPerSecond + 1)));
                p.Init(0, TIMER_CATEGORY.GUIDE_TIME);
            }
            else
            {
                TimePeriod.Get(3).Entries[0].AccAddTime((int)(count / TalkCharsPerSecond + 1));
            }
            ShowInfo();
        }
        /// <summary>
        /// Clears the highlighted region. For a RoleGuideHp pair with a non-zero number, it passes
        /// that number to GetPowerPre on the playing window; zero and other keys do nothing.
        /// </summary>
        public void GuideAddHp(string Str)
        {
            MainGameManager.PlayInfoData.GuideTagRound = Vector4.zero;
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("([^|]+):([^|]+)|");
            System.Text.RegularExpressions.MatchCollection mc = r.Matches(Str);
            for (int i = 0; i < mc.Count; i++)
            {
                string Key = mc[i].Groups[1].Value;
                string Value = mc[i].Groups[2].Value;
                if (Key.Length > 0)
                {
                    if (Key.CompareTo("RoleGuideHp") == 0)
                    {
                        int Num = int.Parse(Value);
                        if (Num != 0)
                        {
                            Singleton<MainGameManager>.Instance.m_PlayingOperationWin.GetPowerPre(Num, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expects one wrapping character on each side of "x, y". Only the first two comma parts
        /// are read, and the second is trimmed of leading spaces.
        /// </summary>
        public Vector2 ParseVec2(string str)
        {
            str = str.Remove(0, 1);
            str = str.Remove(str.Length - 1, 1);
            string[] splitxs = str.Split(',');
            string str2 = splitxs[1].TrimStart();
            Vector2 Pos = new Vector2(float.Parse(splitxs[0]), float.Parse(str2));
            return Pos;

        }
        /// <summary>
        /// Unlike ParseVec2, this takes the bare "x,y" form with no wrapping characters.
        /// </summary>
        public Vector2 StrParseVec2(string str)
        {
            string[] splitxs = str.Split(',');
            Vector2 Pos = new Vector2(float.Parse(splitxs[0]), float.Parse(splitxs[1]));
            return Pos;
        }

        /// <summary>
        /// Turns a wrapped four-number cell tuple into pixel values: x and y become (v - 4) * 78
        /// plus 321 or 601, and the last two are multiplied by 78. An all-zero tuple returns
        /// Vector4.zero rather than the offset values.
        /// </summary>
        public Vector4 ParseVec4(string str)
        {
            str = str.Remove(0, 1);
            str = str.Remove(str.Length - 1, 1);
            string[] splitxs = str.Split(',');
            if (float.Parse(splitxs[0]) == 0 && float.Parse(splitxs[1]) == 0 && float.Parse(splitxs[2]) == 0 && float.Parse(splitxs[3]) == 0)
            {
                return Vector4.zero;
            }
            Vector4 NewVec = new Vector4((float.Parse(splitxs[0]) - 4) * 78 + 360 - 39, (float.Parse(splitxs[1]) - 4) * 78 + 640 - 39, float.Parse(splitxs[2]) * 78, float.Parse(splitxs[3]) * 78);
            return NewVec;
        }

        /// <summary>
        /// Uses the same wrapping removal and four-part split as ParseVec4. Returns true only when
        /// all four parts parse as zero.
        /// </summary>
        public bool IsStrZeroVec(string str)
        {
            str = str.Remove(0, 1);
            str = str.Remove(str.Length - 1, 1);
            string[] splitxs = str.Split(',');
            if (float.Parse(splitxs[0]) == 0 && float.Parse(splitxs[1]) == 0 && float.Parse(splitxs[2]) == 0 && float.Parse(splitxs[3]) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the finger animation for EffChessState 1 to 3 and returns without spawning
        /// anything for other states. The instance goes under the play window's ChessCrashParent at
        /// ((x - 4) * 78, (y - 4) * 78), so EffChessPos (5, 3) lands at (78, -78, 0). Setting
        /// FingerDelegate last is what lets the board operations remove the finger.
        /// </summary>
        public void ShowInfo()
        {
            string url = string.Empty;
            if (EffChessState == 1)
            {
                url = "Ani_Finger_LR";
            }
            else if (EffChessState == 2)
            {
                url = "Ani_Finger_TD";
            }
            else if (EffChessState == 3)
            {
                url = "Ani_Finger_Click";
            }
            else
            {
                return;
            }
            Finger = Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + url));
            Finger.transform.parent = Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
            Finger.transform.localPosition = new Vector3((EffChessPos.x - 4) * 78, (EffChessPos.y - 4) * 78, 0);
            Finger.transform.localScale = Vector3.one;
            FingerDelegate = new EventFingerDelegate(DesFinger);
        }

        /// <summary>
        /// 清除指引手指
        /// </summary>
        public void DesFinger()
        {
            // The null check lets this run more than once for one finger. A click invokes it
            // directly and again through CallNextGuide when the step advances.
            if (Finger != null)
            {
                Object.Destroy(Finger.gameObject);
                Finger = null;
            }
        }
        #region 属性
        public EventFingerDelegate FingerDelegate
        {
            get { return this.mFingerDelegate; }
            set { this.mFingerDelegate = value; }
        }

        /// <summary>
        /// Visible character count of the last TalkValue, used to size the talk timer.
        /// </summary>
        private int count;
        private float TalkCharsPerSecond;
        /// <summary>
        /// Set from the OnClickGuideType key. BoardStatic lets a click advance the step, and
        /// WaitTimeSkillOverDelayBoardStatic makes OnSkillOver drop pieces after 0.1 seconds.
        /// </summary>
        private OnClickGuideType OnClickGuideType;
        //非指引时 操作棋盘
        public void OperationBoardNotTag()
        {
            // Outside guide mode nothing happens. In guide mode it goes through the same advance
            // checks as a settled board.
            if (MainGameManager.PlayInfoData.IsGuide)
            {
                OperationBoardStable();
            }
        }
        //点击棋盘
        public void OperationBoardClick()
        {
            // Needs both guide mode and a pending finger. It closes the guide layer and removes
            // the finger, then advances only when the step's click type is BoardStatic.
            if (MainGameManager.PlayInfoData.IsGuide&&Singleton<ChessBoardManager>.Instance.FingerDelegate != null)
            {
                Singleton<FuncManagerProxy>.Instance.CallGuideCoreCloseGuideLayer();
                Singleton<ChessBoardManager>.Instance.FingerDelegate();
                OnClickOperationBoardStable();
            }
        }
        //拖动时 操作棋盘
        public void OperationBoardMove()
        {
            //移动的指引
            if (MainGameManager.PlayInfoData.IsGuide&&Singleton<ChessBoardManager>.Instance.FingerDelegate != null)
            {
                // A drag only closes the layer and removes the finger. Advancing waits for
                // OperationBoardStable once the board settles.
                Singleton<FuncManagerProxy>.Instance.CallGuideCoreCloseGuideLayer();
                Singleton<ChessBoardManager>.Instance.FingerDelegate();
            }
        }
        //点击或者移动 操作静止时棋盘
        public void OperationBoardStable()
        {
            if (MainGameManager.PlayInfoData.IsGuide)
            {
               
                // For drag steps the guide advances only after BattleMgr reports the target moved.
                // Click steps and untargeted steps advance at once.
                if (MainGameManager.PlayInfoData.Chessguidefun == ChessGuideFun.MoveTagChess)
                {
                    if (!MainGameManager.BattleMgr.IsTagerMove) {
                        return;
                    }
                }
                CallNextGuide();
            }
        }
        public void OnClickOperationBoardStable()
        {
            if (OnClickGuideType == OnClickGuideType.BoardStatic)
            {
                OperationBoardStable();
            }
        }
        public void OnSkillOver()
        {
            if (OnClickGuideType == OnClickGuideType.WaitTimeSkillOverDelayBoardStatic)
            {
                // The delay runs through WaitTime(float), which calls DropChess afterwards.
                GameManager.MyStartCoroutine(WaitTime(0.1f));
            }
        }
        public IEnumerator WaitTime(float time)
        {
            yield return new WaitForSeconds(time);
            MainGameManager.ChessPiecesController.DropChess();
        }
        public void CallNextGuide()
        {
            // Starts the one-second IsWaitNextGuide window. IsGuide is cleared before the finger
            // is removed and the delegate is nulled, so every board handler after this returns
            // early while guide mode is off.
            GameManager.MyStartCoroutine(WaitTime());
            MainGameManager.PlayInfoData.IsGuide = false;
            if (Singleton<ChessBoardManager>.Instance.FingerDelegate != null)
            {
                Singleton<ChessBoardManager>.Instance.FingerDelegate();
            }
            Singleton<ChessBoardManager>.Instance.FingerDelegate = null;
            Singleton<FuncManagerProxy>.Instance.CallGuideCoreGotoNext();
        }

        /// <summary>
        /// Holds BattleMgr.IsWaitNextGuide true for one second after a step completes, then clears
        /// it.
        /// </summary>
        public IEnumerator WaitTime()
        {
            MainGameManager.BattleMgr.IsWaitNextGuide = true;
            yield return new WaitForSeconds(1);
            MainGameManager.BattleMgr.IsWaitNextGuide = false;
        }
        public void FunGuideType(int type)
        {
            if (GetHasGuide(type))
            {
                Singleton<FuncManagerProxy>.Instance.CallGuideCoreInitGuide();
            }
        }
        /// <summary>
        /// Calls HasGuide on the Lua GuideCore through Util.CallMethod and takes the first returned
        /// value; Convert.ToBoolean turns a null result into false. FunGuideType initialises the
        /// guide core only when this returns true.
        /// </summary>
        public bool GetHasGuide(int type)//引导
        {
            object obj = Util.CallMethod("GuideCore", "HasGuide", type)[0];
            return System.Convert.ToBoolean(obj);
        }
        #endregion
    }
}
