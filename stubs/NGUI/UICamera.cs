// Stand-in for NGUI's touch handling (UICamera, UIEventListener), written for this project from its callers.
// There is no screen: the host (the start's click/press/drag commands) and the tests name the touched object.
using System;
using UnityEngine;

/// <summary>
/// The touch dispatcher. Each call sends the message a finger on the object's collider gives
/// (OnPress(bool), OnClick, OnDragStart/OnDrag(Vector2)/OnDragEnd) to every script on the object,
/// private methods too; the object's UIEventListener turns them into its delegates. One finger:
/// a press lasts until Press(go, false); a drag gesture starts with the first Drag on an object
/// and ends at the release or at a drag on another object. An inactive or destroyed object
/// cannot be touched: the call returns false and sends nothing.
/// </summary>
public class UICamera : MonoBehaviour
{
    private static GameObject s_Pressed;
    private static GameObject s_Dragged;

    public static bool IsPressed(GameObject go)
    {
        return s_Pressed != null && s_Pressed == go;
    }

    public static bool Click(GameObject go)
    {
        if (!CanTouch(go))
        {
            return false;
        }
        go.SendMessage("OnClick", null);
        return true;
    }

    public static bool Press(GameObject go, bool pressed)
    {
        if (!CanTouch(go))
        {
            return false;
        }
        if (!pressed)
        {
            EndDrag();
        }
        s_Pressed = pressed ? go : null;
        go.SendMessage("OnPress", pressed);
        return true;
    }

    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!CanTouch(go))
        {
            return false;
        }
        if (s_Dragged != go)
        {
            EndDrag();
            s_Dragged = go;
            go.SendMessage("OnDragStart", null);
        }
        go.SendMessage("OnDrag", delta);
        return true;
    }

    private static void EndDrag()
    {
        GameObject dragged = s_Dragged;
        s_Dragged = null;
        if (dragged != null)
        {
            dragged.SendMessage("OnDragEnd", null);
        }
    }

    /// <summary>Lifts the finger without a message (UnityHost.Reset).</summary>
    internal static void Reset()
    {
        s_Pressed = null;
        s_Dragged = null;
    }

    private static bool CanTouch(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }
}

/// <summary>Turns the touch messages its object receives into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public Action<GameObject> onClick;
    public Action<GameObject, bool> onPress;
    public Action<GameObject, Vector2> onDrag;
    public Action<GameObject> onDragStart;
    public Action<GameObject> onDragEnd;

    /// <summary>The object's listener, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }

    private void OnDragStart()
    {
        if (onDragStart != null)
        {
            onDragStart(gameObject);
        }
    }

    private void OnDragEnd()
    {
        if (onDragEnd != null)
        {
            onDragEnd(gameObject);
        }
    }
}
