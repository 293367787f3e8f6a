/*
 * Shows an integer counter with an optional prefix on two labels (main and shadow) and keeps it at
 * zero or above; for bomb counters, a warning effect is shown while the value is 3 or less.
 */
using UnityEngine;
using Framework;


public class PosTitleCount : MonoBehaviour
{
    //原有图， 阴影图
    public UILabel Label1, Label2;
    //数值
    private int Count;
    //显示符号
    private string mStr;
    /// <summary>
    /// Created on first need and then only shown or hidden, so at most one warning effect exists
    /// per counter.
    /// </summary>
    private GameObject WarningBomb;

    public void InitCount(int count,string Str = "",bool IsBomb = false)
    {
        Count = count;
        mStr = Str;
        Label1.text = mStr + Count;
        Label2.text = mStr + Count;
        if(IsBomb)
            SetWainingBombEff();
    }

    /// <summary>
    /// Adds index, which may be negative, and clamps the result at 0. It returns true once the
    /// count reaches zero; for example, a count of 2 with index -5 becomes 0 and returns true.
    /// </summary>
    public bool ChangeCount(int index, bool IsBomb = false)
    {
        Count += index;
        if (Count < 0)
            Count = 0;
        Label1.text = mStr + Count;
        Label2.text = mStr + Count;
        if (IsBomb)
            SetWainingBombEff();

        if (Count <= 0)
            return true;
        else
            return false;
    }

    public int GetCount()
    {
        return Count;
    }

    public void SetWainingBombEff()
    {

        // The warning shows at 3 or less and is hidden again when the count rises above 3.
        if (Count<=3)
        {
            if(WarningBomb == null)
            {
                WarningBomb = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xcbc_04"));

                WarningBomb.transform.parent = gameObject.transform;
                WarningBomb.transform.localScale = Vector3.one;
                WarningBomb.transform.localPosition = Vector3.zero;

                WarningBomb.SetActive(true);
            }
            else
            {
                WarningBomb.SetActive(true);
            }
        }
        else if (WarningBomb != null)
        {
            WarningBomb.SetActive(false);
        }

    }
}
