// Stand-in for NGUI's touch handling (UICamera, UIEventListener), written for this project from its callers.
// There is no screen: the host (the start's click/press/drag commands) and the tests name the touched object.
using UnityEngine;

/// <summary>
/// The touch dispatcher. Each call sends the message NGUI sends to the collider under a finger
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
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    public static bool Press(GameObject go, bool pressed)
    {
        if (!CanTouch(go))
        {
            return false;
        }
        if (pressed)
        {
            s_Pressed = go;
        }
        else
        {
            EndDrag();
            s_Pressed = null;
        }
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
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
            go.SendMessage("OnDragStart", null, SendMessageOptions.DontRequireReceiver);
        }
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    private static void EndDrag()
    {
        GameObject dragged = s_Dragged;
        s_Dragged = null;
        if (dragged != null)
        {
            dragged.SendMessage("OnDragEnd", null, SendMessageOptions.DontRequireReceiver);
        }
    }

    private static bool CanTouch(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }
}

/// <summary>Turns the touch messages its object receives into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public VoidDelegate onDragStart;
    public VoidDelegate onDragEnd;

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
