// Stand-in for the iTween tweening script, written for this project from its callers.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One tween, as a component on the moved object, updated each frame. MoveTo, MoveAdd and ScaleTo
/// add one; a new move (MoveTo or MoveAdd) replaces a running move on the same object, a new
/// ScaleTo a running scale. Keys: time (seconds), easetype (an EaseType; linear without one),
/// oncomplete (a method name, sent as a message to the moved object at the end).
/// MoveTo: position (a Vector3) and/or x, y, z, in world space, or in local space with islocal true.
/// MoveAdd: x, y, z in world units along the object's own axes (islocal does not change it).
/// ScaleTo: scale (a Vector3) and/or x, y, z, always the local scale. Other keys (such as scale
/// given to MoveTo) are not read.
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
    private float m_Start;
    private EaseType m_Ease;
    private bool m_IsLocal;
    private bool m_Begun;
    private bool m_Done;
    private float m_LastEase;
    private Vector3 m_From;
    private Vector3 m_To;

    /// <summary>A table of the arguments, given as key, value, key, value...</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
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
        tween.m_Args = args;
        tween.m_Time = ToFloat(args["time"]);
        tween.m_Start = Time.time;
        tween.m_Ease = args["easetype"] is EaseType ease ? ease : EaseType.linear;
        tween.m_IsLocal = Equals(args["islocal"], true);
    }

    private void Update()
    {
        if (m_Done)
        {
            return;
        }
        if (!m_Begun)
        {
            Begin();
        }
        float t = m_Time > 0f ? (Time.time - m_Start) / m_Time : 1f;
        Apply(t >= 1f ? 1f : Ease(m_Ease, t));
        if (t >= 1f)
        {
            m_Done = true;
            if (m_Args["oncomplete"] is string method)
            {
                gameObject.SendMessage(method, null);
            }
            Destroy(this);
        }
    }

    /// <summary>Reads the start and the end when the tween first runs.</summary>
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
            m_To = ReadAxes(m_Args["position"] is Vector3 v ? v : m_From);
        }
        else
        {
            m_From = t.localScale;
            m_To = ReadAxes(m_Args["scale"] is Vector3 v ? v : m_From);
        }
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
                t.position += t.rotation * (m_To * (e - m_LastEase));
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

    private static float ToFloat(object value)
    {
        return Convert.ToSingle(value, CultureInfo.InvariantCulture);
    }
}
