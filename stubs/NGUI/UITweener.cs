// Stand-in for NGUI's tweens and callbacks (UITweener, TweenScale, EventDelegate, TypewriterEffect),
// written for this project from its callers.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback kept in a list that a script runs when something ends.</summary>
public class EventDelegate
{
    public delegate void Callback();

    private Callback m_Callback;

    public EventDelegate(Callback call)
    {
        m_Callback = call;
    }

    public void Execute()
    {
        if (m_Callback != null)
        {
            m_Callback();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
        {
            del.Execute();
        }
    }
}

/// <summary>
/// A tween that plays while it is enabled: after delay seconds it goes from its start to its end
/// over duration seconds, one step a frame; at the end it disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    [NonSerialized]
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float m_Elapsed;
    private float m_Factor;

    /// <summary>How far the tween has gone, 0 to 1.</summary>
    public float tweenFactor
    {
        get { return m_Factor; }
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    private void Update()
    {
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed < delay)
        {
            return;
        }
        m_Factor = duration > 0f ? Mathf.Clamp01((m_Elapsed - delay) / duration) : 1f;
        // A duration of n frames ends on its n-th frame, though the frame times sum a hair short.
        m_Factor = m_Factor > 0.9999f ? 1f : m_Factor;
        OnUpdate(m_Factor);
        if (m_Factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>Sets the tweened value for a factor from 0 (start) to 1 (end).</summary>
    protected abstract void OnUpdate(float factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}

/// <summary>
/// Shows its UILabel's text a few characters at a time (charsPerSecond), from the text the label has
/// when the effect is enabled; when all of it shows, the effect stops and runs onFinished.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    [NonSerialized]
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private string m_FullText;
    private float m_Shown;

    private void OnEnable()
    {
        m_FullText = null;
    }

    private void Update()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        if (m_FullText == null)
        {
            m_FullText = label.text;
            m_Shown = 0f;
        }
        m_Shown += Time.deltaTime * charsPerSecond;
        int count = Math.Min((int)m_Shown, m_FullText.Length);
        label.text = m_FullText.Substring(0, count);
        if (count >= m_FullText.Length)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}
