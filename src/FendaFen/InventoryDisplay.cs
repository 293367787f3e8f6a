/*
 * Clones a template GameObject into a named, active copy under a chosen parent, and assigns sprite
 * names from two shared atlases. Every Instantiate overload follows the same steps: copy at the
 * template's world position, hide the template, reparent and rescale the copy, optionally place
 * it, then name and activate it. DisplayChessIcon maps an atlas choice to an entry in a static
 * two-entry state table. It then starts a coroutine that sets the sprite name once that entry
 * reports ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework.Manager;

namespace FendaFen
{
    /// <summary>
    /// 用于实例化物体
    /// </summary>
    public static class InventoryDisplay
    {
        public static GameObject Instantiate(GameObject SlotItem, int IndexID, Vector2 VecPosition)
        {
            // The clone is made before the template is hidden, so it copies the template's active
            // state as it is at this moment.
            GameObject tempSlotItem = (GameObject)GameObject.Instantiate(SlotItem, SlotItem.transform.position, Quaternion.identity);
            // Hiding the template leaves only the clones visible, and later calls still clone from
            // it.
            if (SlotItem.activeSelf)
            {
                SlotItem.gameObject.SetActive(false);
            }
            // Assigning transform.parent keeps the world transform, which is why scale and
            // position are reset in local space right after.
            tempSlotItem.transform.parent = SlotItem.transform.parent;
            tempSlotItem.transform.localScale = Vector3.one;
            tempSlotItem.transform.localPosition = VecPosition;
            tempSlotItem.name = "SlotItem_" + IndexID;
            // Needed when the template was already inactive, because the clone then starts
            // inactive too.
            tempSlotItem.SetActive(true);
            return tempSlotItem;
        }

        public static GameObject Instantiate(GameObject SlotItem, Transform parant, int IndexID, Vector2 VecPosition)
        {
            GameObject tempSlotItem = (GameObject)GameObject.Instantiate(SlotItem, SlotItem.transform.position, Quaternion.identity);
            if (SlotItem.activeSelf)
            {
                SlotItem.gameObject.SetActive(false);
            }
            tempSlotItem.transform.parent = parant;
            tempSlotItem.transform.localScale = Vector3.one;
            tempSlotItem.transform.localPosition = VecPosition;
            tempSlotItem.name = "SlotItem_" + IndexID;
            tempSlotItem.SetActive(true);
            return tempSlotItem;
        }

        public static GameObject Instantiate(GameObject SlotItem, Transform parant, int IndexID)
        {
            GameObject tempSlotItem = (GameObject)GameObject.Instantiate(SlotItem, SlotItem.transform.position, Quaternion.identity);
            if (SlotItem.activeSelf)
            {
                SlotItem.gameObject.SetActive(false);
            }
            tempSlotItem.transform.parent = parant;
            tempSlotItem.transform.localScale = Vector3.one;
            tempSlotItem.name = "SlotItem_" + IndexID;
            tempSlotItem.SetActive(true);
            return tempSlotItem;
        }

        public static GameObject Instantiate(GameObject SlotItem, int IndexID)
        {
            GameObject tempSlotItem = (GameObject)GameObject.Instantiate(SlotItem, SlotItem.transform.position, Quaternion.identity);
            if (SlotItem.activeSelf)
            {
                SlotItem.gameObject.SetActive(false);
            }
            tempSlotItem.transform.parent = SlotItem.transform.parent;
            tempSlotItem.transform.localScale = Vector3.one;
            // D2 pads to two digits: IndexID 5 gives "SlotItem_05", while the other overloads give
            // "SlotItem_5".
            tempSlotItem.name = "SlotItem_" + IndexID.ToString("D2");

            tempSlotItem.SetActive(true);
            return tempSlotItem;
        }

        private struct ChessAltasModel
        {
            public UIAtlas Atlas;
            public int Ready;      //0 未加载   1 加载中   2 加载完成
        }

        //加载棋子图集
        private static ChessAltasModel[] chesspiecesAtlas = new ChessAltasModel[2];  //0 chesspiecesAtlas   1 FrameBgAtlas

        /// <summary>
        /// 加载或赋值相应图片sprite
        /// </summary>
        /// <param name="sprite"></param>
        /// <param name="spriteName"></param>
        /// <param name="altaschessmodel"></param>
        public static void DisplayChessIcon(this UISprite sprite, string spriteName, AtlasChessModel altaschessmodel)
        {
            string t_sAltasName = string.Empty;      //图集名字
            switch (altaschessmodel)
            {
                case AtlasChessModel.ChessPiecesAtlas:
                    t_sAltasName = "ChessPiecesAtlas";
                    break;
                case AtlasChessModel.FramBGAtlas:
                    t_sAltasName = "FramBGAtlas";
                    break;
                // Any other enum value returns at once and leaves the sprite unchanged.
                default:
                    return;
            }
            // The two handled values index the table as value minus one, so they must be 1 and 2
            // to stay in range. The shared entry keeps later calls for the same atlas out of this
            // block.
            if (chesspiecesAtlas[(int)(altaschessmodel - 1)].Ready == 0)
            {
                chesspiecesAtlas[(int)(altaschessmodel - 1)].Ready = 1;

                string path = "ResExport/ItemRes/PT/Atlas/" + t_sAltasName;

                // Ready moves from 0 through 1 to 2 within this one call, so the coroutine's wait
                // ends at its first check.
                chesspiecesAtlas[(int)(altaschessmodel - 1)].Ready = 2;
            }
            // 赋值一般应在图片加载完成之后进行，否则会报错，所以在这里使用协程
            GameManager.MyStartCoroutine(DisplayChessIcon(spriteName, sprite, altaschessmodel));
        }

        /// <summary>
        /// Polls once per frame until the atlas entry reaches 2, then assigns the name. If it is
        /// already 2, the name is set on the first step.
        /// </summary>
        private static IEnumerator DisplayChessIcon(string spriteName, UISprite sprite, AtlasChessModel altaschessmodel)
        {
            while (chesspiecesAtlas[(int)(altaschessmodel - 1)].Ready != 2)
            {
                yield return null;
            }
            sprite.spriteName = spriteName;

        }

    }


}
