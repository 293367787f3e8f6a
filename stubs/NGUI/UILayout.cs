// Stand-in for NGUI's layout scripts (UIGrid, UIScrollView, UIWrapContent), written for this project from its callers.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Cells per row (or column when vertical); 0 puts them all on one line.</summary>
    public int maxPerLine;
    public bool hideInactive = true;
    /// <summary>The point of the laid-out block that sits at the grid's origin.</summary>
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

    public static int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }

    /// <summary>Places the children (the active ones when hideInactive) in cells, in hierarchy order.</summary>
    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        int lines = 0, along = 0;
        for (int i = 0; i < list.Count; i++)
        {
            int a = maxPerLine > 0 ? i % maxPerLine : i;
            int b = maxPerLine > 0 ? i / maxPerLine : 0;
            along = Mathf.Max(along, a);
            lines = Mathf.Max(lines, b);
            float z = list[i].localPosition.z;
            list[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(a * cellWidth, -b * cellHeight, z)
                : new Vector3(b * cellWidth, -a * cellHeight, z);
        }
        float w = (arrangement == Arrangement.Horizontal ? along : lines) * cellWidth;
        float h = (arrangement == Arrangement.Horizontal ? lines : along) * cellHeight;
        Vector3 shift = new Vector3(-((int)pivot % 3) * 0.5f * w, ((int)pivot / 3) * 0.5f * h, 0f);
        foreach (Transform t in list)
        {
            t.localPosition += shift;
        }
    }
}

/// <summary>Content that a drag moves: the object moves and its panel's clip offset follows the other way.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public Movement movement = Movement.Horizontal;

    private void OnDrag(Vector2 delta)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float units = root != null ? root.activeHeight / (float)Screen.height : 1f;
        Vector3 move = new Vector3(movement == Movement.Vertical ? 0f : delta.x * units,
            movement == Movement.Horizontal ? 0f : delta.y * units, 0f);
        transform.localPosition += move;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.clipOffset -= new Vector2(move.x, move.y);
        }
    }
}

/// <summary>
/// A recycled list: the children sit itemSize apart along the scroll view's axis, and a child that
/// leaves the panel by more than half the list's length moves to the other end. onInitializeItem is
/// called for each child at the start and for each moved child, with its place among the children
/// (wrapIndex) and the list row it now shows (realIndex: position over itemSize, counting right or down).
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public OnInitializeItem onInitializeItem;
    private UIPanel m_Panel;
    private bool m_Horizontal = true;
    private List<Transform> m_Children = new List<Transform>();

    private void Start()
    {
        m_Panel = NGUITools.FindInParents<UIPanel>(gameObject);
        UIScrollView scroll = m_Panel != null ? m_Panel.GetComponent<UIScrollView>() : null;
        m_Horizontal = scroll == null || scroll.movement != UIScrollView.Movement.Vertical;
        if (m_Panel != null)
        {
            m_Panel.onClipMove += OnMove;
        }
        m_Children.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            m_Children.Add(transform.GetChild(i));
        }
        m_Children.Sort(UIGrid.SortByName);
        for (int i = 0; i < m_Children.Count; i++)
        {
            m_Children[i].localPosition = m_Horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(m_Children[i], i);
        }
        WrapContent();
    }

    private void OnMove(UIPanel panel)
    {
        WrapContent();
    }

    private void WrapContent()
    {
        if (m_Panel == null || itemSize <= 0)
        {
            return;
        }
        Vector3[] corners = m_Panel.worldCorners;
        Vector3 center = transform.InverseTransformPoint(Vector3.Lerp(corners[0], corners[2], 0.5f));
        float extents = itemSize * m_Children.Count * 0.5f;
        for (int i = 0; i < m_Children.Count; i++)
        {
            Transform t = m_Children[i];
            Vector3 pos = t.localPosition;
            float shift = 0f;
            float distance = m_Horizontal ? pos.x - center.x : pos.y - center.y;
            while (distance + shift < -extents)
            {
                shift += extents * 2f;
            }
            while (distance + shift > extents)
            {
                shift -= extents * 2f;
            }
            if (shift != 0f)
            {
                t.localPosition = m_Horizontal ? new Vector3(pos.x + shift, pos.y, pos.z) : new Vector3(pos.x, pos.y + shift, pos.z);
                UpdateItem(t, i);
            }
        }
    }

    private void UpdateItem(Transform t, int wrapIndex)
    {
        int realIndex = Mathf.RoundToInt((m_Horizontal ? t.localPosition.x : -t.localPosition.y) / itemSize);
        if (onInitializeItem != null)
        {
            onInitializeItem(t.gameObject, wrapIndex, realIndex);
        }
    }
}
