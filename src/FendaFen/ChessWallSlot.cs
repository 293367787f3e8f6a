    /*
     * Wall piece that takes several hits: JewelType counts its remaining layers, each destroy call
     * peels one layer and swaps the texture, and losing the last layer hides the slot, clears its
     * board data and lets the board drop.
     */
    using UnityEngine;
using Framework.Manager;
using Framework.Utils;
using System;
using Framework;
namespace FendaFen
{

    public class ChessWallSlot : ChessPiecesSlot
    {
        /// <summary>
        /// Example: JewelType 2 drops to 1 and shows wall_01, while JewelType 1 drops to 0 and
        /// clears the slot. A repeat call on a cleared wall returns before the drop coroutine
        /// starts.
        /// </summary>
        public override void mDestroy(bool bIsDesActbattle = true)
        {
            if (this.Chess.JewelType > 0)
            {
                this.Chess.JewelType -= 1;
                Singleton<StatisticalChessData>.Instance.AddWall(1);
                MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, this.Chess.JewelPower, NumType.ONE, 1);
            }
            if (this.Chess.JewelType > 0)
            {
                String path = "ResExport/Textures/Obstruction/Wall/wall_" + ((int) this.Chess.JewelType).ToString("D2");
                this.GetComponent<UITexture> ().mainTexture = LuaHelper.GetResManager().LoadResourceTexture(path);
                this.GetComponent<UITexture>().depth = 0;
                RemoveEff();
            }
            else
            {
                if (this.IsNeedDes)
                {
                    return;
                }
                this.IsNeedDes = true;
                base.gameObject.SetActive(false);
                Point point = new Point();
                point.Point_x = (int)this.Chess.JewelPosition.x;
                point.Point_y = (int)this.Chess.JewelPosition.y;
                RemoveEff();
               
                GameManager.MyStartCoroutine(this.ClearDataChess(point));
            }
            GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
        }
        /// <summary>
        /// Powered hits never damage the wall; a plain hit goes to mDestroy only while layers
        /// remain.
        /// </summary>
        public override void BattleBoardSlot(bool bIsPowerDestroy)
        {
            if (this.Chess.JewelType > 0)
            {
                if (bIsPowerDestroy)
                {
                    return;
                }
                this.mDestroy(true);
            }
        }
        /// <summary>
        /// Plays a crash effect at the wall's cell; it runs both when a layer is lost and when the
        /// wall clears.
        /// </summary>
        public override void RemoveEff()
        {
            MainGameManager.ChessEffectSpawner.SpecialCrash(this.Chess.JewelPosition, this.Chess.JewelPower);
        }
    }
}
