using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Framework.Utils;
using FendaFen;

/// <summary>
/// The guide's state and its string parsers for the Lua layer. The guide screens themselves
/// are Lua (GuideCore).
/// </summary>
public class GuideModel
{
    public const string Event_GuideOperateFinish = "Event_GuideOperateFinish";

    /// <summary>Whether a guide is running.</summary>
    public static bool m_bGuiding;

    private static GuideModel m_instance;
    public static GuideModel Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GuideModel();
            }
            return m_instance;
        }
    }

    public void Init()
    {
        m_bGuiding = false;
    }

    /// <summary>
    /// A guide's layer opens: a guide runs until GuideCore.CloseGuideLayer. The layer itself is Lua.
    /// </summary>
    public void InitGuideUI()
    {
        m_bGuiding = true;
    }

    /// <summary>
    /// Each "(a,b,c,d)" group of s as a Vector4; missing parts are 0.
    /// </summary>
    public List<Vector4> ParseVec4S(string s)
    {
        List<Vector4> result = new List<Vector4>();
        foreach (string group in Groups(s))
        {
            string[] parts = group.Split(',');
            float[] v = new float[4];
            for (int i = 0; i < 4 && i < parts.Length; i++)
            {
                float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]);
            }
            result.Add(new Vector4(v[0], v[1], v[2], v[3]));
        }
        return result;
    }

    /// <summary>
    /// Each "(x,y,w,h)" group of cells mapped to its screen rect by ChessBoardManager.ParseVec4.
    /// </summary>
    public List<Vector4> StrTexture(string s)
    {
        List<Vector4> result = new List<Vector4>();
        foreach (string group in Groups(s))
        {
            result.Add(Singleton<ChessBoardManager>.Instance.ParseVec4("(" + group + ")"));
        }
        return result;
    }

    private static IEnumerable<string> Groups(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            yield break;
        }
        foreach (Match m in Regex.Matches(s, @"\(([^)]*)\)"))
        {
            yield return m.Groups[1].Value;
        }
    }
}
