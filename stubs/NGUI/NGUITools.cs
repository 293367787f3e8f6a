// Stand-in for NGUI's helpers NGUITools and NGUIText, written for this project from its callers.
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    /// <summary>Activates or deactivates each child of the object (not the object itself).</summary>
    public static void SetActiveChildren(GameObject go, bool state)
    {
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(state);
        }
    }

    /// <summary>The first T on the object or one of its parents, active or not; null if there is none.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go != null ? go.GetComponentInParent<T>() : null;
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        return trans != null ? trans.gameObject.GetComponentInParent<T>() : null;
    }
}

public static class NGUIText
{
    private static readonly Regex s_Colours = new Regex(@"\[(?:[0-9a-fA-F]{6}|-)\]");

    /// <summary>The text without its colour markup: [rrggbb] starts a colour, [-] ends it.</summary>
    public static string StripSymbols(string text)
    {
        return s_Colours.Replace(text, "");
    }
}
