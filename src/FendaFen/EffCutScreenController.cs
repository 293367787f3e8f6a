/*
 * Shows a full-screen skill effect for two seconds. A root object and the named effect prefab are
 * loaded from the asset bundle, and the effect is placed under the root at its origin. The root is
 * destroyed after the wait, and BattleMgr.IsMainSkillActive is true for that span.
 */
using System.Collections;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// 特效全屏SS控制器
    /// </summary>
    public class EffCutScreenController : Singleton<EffCutScreenController>
    {
        public IEnumerator ShowCutScreen(string name)
        {
            MainGameManager.BattleMgr.IsMainSkillActive = true;
            var UIRootEff = Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/UIRootEff")) as GameObject;
            UIRootEff.transform.localPosition = Vector3.zero;
            UIRootEff.transform.localScale = Vector3.one;
            var EffSkill = Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + name)) as GameObject;
            EffSkill.transform.parent = UIRootEff.transform;
            EffSkill.transform.localPosition = Vector3.zero;
            EffSkill.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(2);
            // Destroying the root also removes the effect parented under it.
            Object.Destroy(UIRootEff.gameObject);
            MainGameManager.BattleMgr.IsMainSkillActive = false;
        }
    }
}
