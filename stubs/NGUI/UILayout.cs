// Stand-in for NGUI's layout scripts (UIGrid, UIScrollView, UIWrapContent), written for this project from its callers.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its active children out in one row, cellWidth apart, in hierarchy order.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 100f;
    /// <summary>Which point of the row sits at the grid's origin (only its left, centre or right matters).</summary>
    public UIWidget.Pivot pivot;

    public static int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }

    public void Reposition()
    {
        List<Transform> row = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                row.Add(transform.GetChild(i));
            }
        }
        // 0 for a left pivot, 1 for a centred one, 2 for a right one: the row's length in halves.
        float start = -((int)pivot % 3) * 0.5f * (row.Count - 1) * cellWidth;
        for (int i = 0; i < row.Count; i++)
        {
            row[i].localPosition = new Vector3(start + i * cellWidth, 0f, row[i].localPosition.z);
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
    }

    public Movement movement;

    private void OnDrag(Vector2 delta)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float units = root != null ? root.activeHeight / (float)Screen.height : 1f;
        Vector3 move = movement == Movement.Vertical ? new Vector3(0f, delta.y * units, 0f) : new Vector3(delta.x * units, 0f, 0f);
        transform.localPosition += move;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.clipOffset -= new Vector2(move.x, move.y);
        }
    }
}

/// <summary>A list whose items the game fills: onInitializeItem is called for each child at the start, with its index.</summary>
public class UIWrapContent : MonoBehaviour
{
    /// <summary>Called with the child, its index among the children and the list row it shows (the same index).</summary>
    public Action<GameObject, int, int> onInitializeItem;

    private void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (onInitializeItem != null)
            {
                onInitializeItem(transform.GetChild(i).gameObject, i, i);
            }
        }
    }
}
