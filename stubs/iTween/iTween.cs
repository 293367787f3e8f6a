// Stand-in for the iTween tweening script, written for this project from its callers.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One tween, as a component on the moved object, updated each frame. MoveTo, MoveAdd and ScaleTo
/// add one; a new move (MoveTo or MoveAdd) replaces a running move on the same object, a new
/// ScaleTo a running scale. Keys (case-insensitive): time (seconds, default 1), delay, easetype
/// (an EaseType or its name; default linear), oncomplete (a method name, sent as a message to
/// oncompletetarget, else to the moved object, with oncompleteparams as its argument).
/// MoveTo: position (a Vector3 or a Transform's position) and/or x, y, z, in world space, or in
/// local space with islocal true. MoveAdd: x, y, z in world units along the object's own axes
/// (iTween's self space; islocal does not change it). ScaleTo: scale (a Vector3 or a Transform's
/// scale) and/or x, y, z, always the local scale. Other keys (such as scale given to MoveTo) are
/// not read.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutCubic,
        easeInOutExpo,
        easeInBack,
    }

    private enum Kind
    {
        MoveTo,
        MoveAdd,
        ScaleTo,
    }

    private Kind m_Kind;
    private Hashtable m_Args;
    private float m_Time;
    private float m_Delay;
    private EaseType m_Ease;
    private bool m_IsLocal;
    private float m_Elapsed;
    private bool m_Begun;
    private bool m_Done;
    private float m_LastEase;
    private Vector3 m_From;
    private Vector3 m_To;

    /// <summary>A table of the arguments, given as key, value, key, value...</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        if (args.Length % 2 != 0)
        {
            Debug.LogError("iTween.Hash: an odd number of arguments");
        }
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i] is string key ? key.ToLowerInvariant() : args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.MoveTo);
    }

    public static void MoveAdd(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.MoveAdd);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ScaleTo);
    }

    private static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (target == null)
        {
            return;
        }
        Hashtable table = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            table[e.Key is string key ? key.ToLowerInvariant() : e.Key] = e.Value;
        }
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (!running.m_Done && (running.m_Kind == Kind.ScaleTo) == (kind == Kind.ScaleTo))
            {
                running.m_Done = true;
                Destroy(running);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.m_Kind = kind;
        tween.m_Args = table;
        tween.m_Time = table.ContainsKey("time") ? ToFloat(table["time"]) : 1f;
        tween.m_Delay = table.ContainsKey("delay") ? ToFloat(table["delay"]) : 0f;
        tween.m_Ease = ToEase(table["easetype"]);
        tween.m_IsLocal = table.ContainsKey("islocal") && Convert.ToBoolean(table["islocal"], CultureInfo.InvariantCulture);
    }

    private void Update()
    {
        if (m_Done)
        {
            return;
        }
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed < m_Delay)
        {
            return;
        }
        if (!m_Begun)
        {
            Begin();
        }
        // The sum of frame times falls a hair short of a whole second, so a tween of n frames
        // ends on its n-th frame.
        float t = m_Time > 0f ? (m_Elapsed - m_Delay) / m_Time : 1f;
        t = t > 0.9999f ? 1f : t;
        Apply(t >= 1f ? 1f : Ease(m_Ease, t));
        if (t >= 1f)
        {
            m_Done = true;
            string method = m_Args["oncomplete"] as string;
            if (!string.IsNullOrEmpty(method))
            {
                GameObject receiver = m_Args["oncompletetarget"] as GameObject ?? gameObject;
                receiver.SendMessage(method, m_Args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            }
            Destroy(this);
        }
    }

    /// <summary>Reads the start and the end when the tween starts (after its delay).</summary>
    private void Begin()
    {
        m_Begun = true;
        Transform t = transform;
        if (m_Kind == Kind.MoveAdd)
        {
            m_To = ReadAxes(Vector3.zero);
            return;
        }
        if (m_Kind == Kind.MoveTo)
        {
            m_From = m_IsLocal ? t.localPosition : t.position;
            object position = m_Args["position"];
            Transform goal = position as Transform;
            m_To = goal != null ? (m_IsLocal ? goal.localPosition : goal.position) : position is Vector3 v ? v : m_From;
        }
        else
        {
            m_From = t.localScale;
            object scale = m_Args["scale"];
            m_To = scale is Transform goal ? goal.localScale : scale is Vector3 v ? v : m_From;
        }
        m_To = ReadAxes(m_To);
    }

    private Vector3 ReadAxes(Vector3 v)
    {
        return new Vector3(
            m_Args.ContainsKey("x") ? ToFloat(m_Args["x"]) : v.x,
            m_Args.ContainsKey("y") ? ToFloat(m_Args["y"]) : v.y,
            m_Args.ContainsKey("z") ? ToFloat(m_Args["z"]) : v.z);
    }

    /// <summary>Puts the object where the eased factor e (0 start, 1 end) places it.</summary>
    private void Apply(float e)
    {
        Transform t = transform;
        switch (m_Kind)
        {
            case Kind.MoveAdd:
                t.Translate(m_To * (e - m_LastEase), Space.Self);
                m_LastEase = e;
                break;
            case Kind.MoveTo:
                Vector3 p = e >= 1f ? m_To : Vector3.LerpUnclamped(m_From, m_To, e);
                if (m_IsLocal)
                {
                    t.localPosition = p;
                }
                else
                {
                    t.position = p;
                }
                break;
            default:
                t.localScale = e >= 1f ? m_To : Vector3.LerpUnclamped(m_From, m_To, e);
                break;
        }
    }

    /// <summary>The eased factor for a time factor t from 0 to 1.</summary>
    private static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeOutCubic:
                return 1f - (1f - t) * (1f - t) * (1f - t);
            case EaseType.easeInOutExpo:
                if (t <= 0f)
                {
                    return 0f;
                }
                return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : 1f - Mathf.Pow(2f, 10f - 20f * t) / 2f;
            case EaseType.easeInBack:
                const float s = 1.70158f;
                return t * t * ((s + 1f) * t - s);
            default:
                return t;
        }
    }

    private static EaseType ToEase(object value)
    {
        if (value == null)
        {
            return EaseType.linear;
        }
        if (value is EaseType ease)
        {
            return ease;
        }
        if (value is string name)
        {
            return (EaseType)Enum.Parse(typeof(EaseType), name, true);
        }
        return (EaseType)Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    private static float ToFloat(object value)
    {
        return Convert.ToSingle(value, CultureInfo.InvariantCulture);
    }
}
