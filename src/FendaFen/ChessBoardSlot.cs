/*
 * Board cell view showing a stone layer whose sprite reflects cell.Count. Each hit through
 * CelltypeProcess lowers the count, records it in the statistics, and refreshes the sprite with a
 * sound and a crash effect. Clearing the last layer reports to the battle manager and hides the
 * sprite. Clicks on the Texture child act only while the hammer item is armed. Every SetSprite
 * call ends by asking the piece controller to drop pieces.
 */
using Framework;
using Framework.Manager;
using UnityEngine;

namespace FendaFen
{
    public class ChessBoardSlot : MonoBehaviour
    {
        public ChessBoard cell;

        void Start()
        {
            // When no Texture child exists, the cell never receives clicks.
            if (gameObject.transform.FindChild("Texture") != null)
            {
                UIEventListener.Get(gameObject.transform.FindChild("Texture").gameObject).onClick = OnSlotItemClick;
            }
        }
        /// <summary>
        /// 棋盘是否已经改变的状态
        /// </summary>
        public void SetSprite(bool Init = false)
        {
            // Init true means initial setup: no sound, effect or battle report is produced. A zero
            // count then shows "strone_00" instead of hiding the sprite.
            if (Init == false)
            {
                LuaHelper.GetMusicManager().StoneVideo(51);
                MainGameManager.ChessEffectSpawner.StroneCrash(cell.CellPosition);
                var pos = this.gameObject.transform.localPosition;
            }
            if (cell.Count > 0)
            {
                // Sprite names use two digits; for example, Count 3 gives "strone_03".
                GetComponent<UISprite>().spriteName = "strone_" + cell.Count.ToString("D2");
				GetComponent<UISprite> ().depth = -2;
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }
            }
            else
            {
                if (Init == false)
                {
                    MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeFirst, ChessType.PowerChessBOOM, NumType.ONE,1);
                    GetComponent<UISprite>().enabled = false;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "strone_" + 0.ToString("D2");
					GetComponent<UISprite> ().depth = -2;
                }
            }
            MainGameManager.ChessPiecesController.DropChess();
        }
        /// <summary>
        /// 处理棋盘
        /// </summary>
        public void CelltypeProcess()
        {
            // Only counts above zero are decremented, so repeated hits never push the count
            // negative.
            if (cell.Count > 0)
            {
                cell.Count--;
                Framework.Utils.Singleton<StatisticalChessData>.Instance.AddStrone(1);
                SetSprite();
            }
        }
        /// <summary>
        /// 点击棋子板块
        /// </summary>
        /// <param name="gameobject"></param>
        public void OnSlotItemClick(GameObject gameobject)
        {
            if (MainGameManager.Instance.GetPlayingOperationWin().mIsHammerUseed)
            {
                // The grid is indexed with the cell position cast to int. A piece on the cell
                // takes the hammer hit before the stone does.
                var Chess = MainGameManager.ChessPiecesSpawner.ChessGribScript[(int)cell.CellPosition.x, (int)cell.CellPosition.y];
                if (Chess!=null)
                {
                    MainGameManager.ChessController.ItemType1Des(Chess);
                }
                else if(cell.Count>0)
                {
                    CelltypeProcess();
                    LuaHelper.GetMusicManager().Play(125);
                    MainGameManager.Instance.GetPlayingOperationWin().AddItemType1(gameObject.transform.localPosition);
                    // In this method the hammer flag is cleared only on the stone path, after
                    // chipping a layer.
                    MainGameManager.Instance.GetPlayingOperationWin().mIsHammerUseed = false;
                }
            }
        }
    }
}
