/*
 * Case-type piece whose JewelType acts as layers of remaining hits. Each mDestroy peels one layer,
 * reports it to the battle manager and bumps three wooden counters. While layers remain, it swaps
 * the case texture and plays the crash effect. When none remain, it hides itself once and clears
 * its grid data. In both cases it then starts a piece drop.
 */
using UnityEngine;
using Framework;
using FendaFen;
using Framework.Manager;

namespace FendaFen
{
    public class ChessCaseChess : ChessPiecesSlot
    {
        public override void mDestroy(bool bIsDesActbattle = true)
        {
            if (Chess.JewelType > 0)
            {
                Chess.JewelType--;
                MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, Chess.JewelPower, NumType.ONE,1);
                LuaHelper.GetDataManager().mWoodenOneNum++;
                LuaHelper.GetDataManager().mWoodenThreeNum++;
                LuaHelper.GetDataManager().mWoodenNum5++;
            }
            // This is checked again after the decrement. For example, JewelType 2 becomes 1 and
            // loads "Case01", while 1 becomes 0 and takes the removal branch.
            if (Chess.JewelType > 0)
            {
                string blockpath = "ResExport/Textures/Obstruction/Case/Case" + ((int)Chess.JewelType).ToString("D2");
                transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture(blockpath);
                RemoveEff();
            }
            else
            {
                // IsNeedDes guards removal, so a later call after the last layer returns early
                // without clearing again or starting another drop.
                if (IsNeedDes == true)
                {
                    return;
                }
                IsNeedDes = true;
                gameObject.SetActive(false);
                Point NPoint = new Point();
                NPoint.Point_x = (int)Chess.JewelPosition.x;
                NPoint.Point_y = (int)Chess.JewelPosition.y;
                RemoveEff();
                GameManager.MyStartCoroutine(ClearDataChess(NPoint));
            }
            GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
        }

        public override void BattleBoardSlot(bool bIsPowerDestroy)
        {
            // Power destruction is ignored while layers remain, and other hits peel one layer.
            // With no layers left, this method does nothing.
            if (Chess.JewelType > 0)
            {
                if (bIsPowerDestroy)
                {
                    return;
                }
                mDestroy();
            }
        }

        public override void RemoveEff()
        {
            MainGameManager.ChessEffectSpawner.SpecialCrash(Chess.JewelPosition, Chess.JewelPower);
        }
    }
}
