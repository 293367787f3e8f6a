// Stand-in for NGUI's tweens and callbacks (UITweener, TweenScale, EventDelegate, TypewriterEffect),
// written for this project from its callers.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback kept in a list that a script runs when something ends.</summary>
public class EventDelegate
{
    private readonly Action m_Callback;

    private EventDelegate(Action call)
    {
        m_Callback = call;
    }

    public static EventDelegate Add(List<EventDelegate> list, Action callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
        {
            del.m_Callback?.Invoke();
        }
    }
}

/// <summary>
/// A tween that plays from the time it is enabled: it goes from its start to its end over duration
/// seconds, one step a frame; at the end it disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    [NonSerialized]
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float m_Start;

    public void AddOnFinished(Action del)
    {
        EventDelegate.Add(onFinished, del);
    }

    private void OnEnable()
    {
        m_Start = Time.time;
    }

    private void Update()
    {
        float factor = duration > 0f ? Mathf.Clamp01((Time.time - m_Start) / duration) : 1f;
        OnUpdate(factor);
        if (factor >= 1f)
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
/// Shows its UILabel's text one more character a frame, from the text the label has when the effect
/// is enabled; when all of it shows, the effect stops and runs onFinished.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
    [NonSerialized]
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private string m_FullText;
    private int m_Shown;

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
            m_Shown = 0;
        }
        m_Shown = Math.Min(m_Shown + 1, m_FullText.Length);
        label.text = m_FullText.Substring(0, m_Shown);
        if (m_Shown == m_FullText.Length)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}
