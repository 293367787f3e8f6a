// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel, UITexture, UIPanel, UIRoot, UIAnchor, UIButton,
// UIAtlas, UIProgressBar, UISlider, UIInput, UITextList), written for this project from its callers.
// Nothing is drawn: each widget is a component that keeps the values the code gives it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    /// <summary>The nine anchor points of a rectangle, row by row from the top left (Lua gives their numbers).</summary>
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public Color color = Color.white;
    public int depth;
    public int width;
    public int height;
}

public class UISprite : UIWidget
{
    public string spriteName;
    private float m_FillAmount = 1f;

    /// <summary>The shown part of the sprite, 0 to 1.</summary>
    public float fillAmount
    {
        get { return m_FillAmount; }
        set { m_FillAmount = Mathf.Clamp01(value); }
    }
}

public class UILabel : UIWidget
{
    private string m_Text = "";
    public int maxLineCount;

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? ""; }
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

/// <summary>A type of atlas asset (the sprites' art is not part of the project).</summary>
public class UIAtlas : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset;
}

public class UIPanel : MonoBehaviour
{
    /// <summary>Called each time the clip offset changes (a scroll view moving its content).</summary>
    public Action<UIPanel> onClipMove;
    public int depth;
    public int sortingOrder;
    public string sortingLayerName;
    public int startingRenderQueue = 3000;
    /// <summary>Clip area: centre x, y and size z, w in local units; a zero size means the whole screen.</summary>
    public Vector4 baseClipRegion;
    private Vector2 m_ClipOffset;

    public Vector2 clipOffset
    {
        get { return m_ClipOffset; }
        set
        {
            if (m_ClipOffset.x != value.x || m_ClipOffset.y != value.y)
            {
                m_ClipOffset = value;
                if (onClipMove != null)
                {
                    onClipMove(this);
                }
            }
        }
    }

    /// <summary>The clip area's corners in world space: bottom left, top left, top right, bottom right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            float w = baseClipRegion.z, h = baseClipRegion.w;
            if (w <= 0f || h <= 0f)
            {
                UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
                h = root != null ? root.activeHeight : Screen.height;
                w = h * Screen.width / Screen.height;
            }
            float x = baseClipRegion.x + m_ClipOffset.x, y = baseClipRegion.y + m_ClipOffset.y;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x - w / 2f, y - h / 2f, 0f)),
                t.TransformPoint(new Vector3(x - w / 2f, y + h / 2f, 0f)),
                t.TransformPoint(new Vector3(x + w / 2f, y + h / 2f, 0f)),
                t.TransformPoint(new Vector3(x + w / 2f, y - h / 2f, 0f)),
            };
        }
    }
}

/// <summary>
/// The UI's root: each frame it scales its object so that activeHeight virtual pixels span two world
/// units (78 units are then 0.121875 world units at a height of 1280, as the board's moves expect).
/// </summary>
public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
    }

    public Scaling scalingStyle;
    public int minimumHeight;
    public int maximumHeight;

    /// <summary>The screen height kept within minimumHeight and maximumHeight.</summary>
    public int activeHeight
    {
        get { return Math.Max(minimumHeight, Math.Min(maximumHeight, Screen.height)); }
    }

    private void Update()
    {
        float s = 2f / activeHeight;
        transform.localScale = new Vector3(s, s, s);
    }
}

public class UIProgressBar : MonoBehaviour
{
    private float m_Value = 1f;

    /// <summary>The bar's fill, 0 to 1.</summary>
    public float value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp01(value); }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
    /// <summary>The label that shows the typed text.</summary>
    public UILabel label;
    private string m_Value = "";

    public bool isSelected { get; set; }

    public string value
    {
        get { return m_Value; }
        set
        {
            m_Value = value ?? "";
            if (label != null)
            {
                label.text = m_Value;
            }
        }
    }
}

/// <summary>A scrolling text list: keeps the lines added, in order.</summary>
public class UITextList : MonoBehaviour
{
    private List<string> m_Paragraphs = new List<string>();

    public IList<string> paragraphs
    {
        get { return m_Paragraphs.AsReadOnly(); }
    }

    public void Add(string text)
    {
        m_Paragraphs.Add(text);
    }
}
