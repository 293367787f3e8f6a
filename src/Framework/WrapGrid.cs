/*
 * Keeps only the children near the visible area of the enclosing NGUI scroll view active. InitGrid
 * collects the children and sorts them by name. It picks the axis from the scroll view's movement
 * and hooks clip movement, so WrapContent reruns on every scroll. WrapContent turns the panel
 * corners into grid-local space and activates each child whose offset lies within the clip range
 * widened by 100 units on each side.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Framework
{
    public class WrapGrid : MonoBehaviour
    {
        private Transform m_Trans;
        private UIPanel m_Panel;
        private UIScrollView m_ScrollView;
        /// <summary>
        /// Snapshot taken by InitGrid; children added later are ignored until InitGrid runs again.
        /// </summary>
        private List<Transform> m_Children = new List<Transform>();
        /// <summary>
        /// Set only for Horizontal or Vertical movement; any other mode keeps the previous value,
        /// which is false on first init.
        /// </summary>
        private bool m_Horizontal;

        protected virtual void Start()
        {
            InitGrid();
        }

        public void InitGrid()
        {
            m_Trans = transform;
			//获取父物体的Panel
            m_Panel = NGUITools.FindInParents<UIPanel>(gameObject);
			//获取ScrollView组件
            m_ScrollView = m_Panel.GetComponent<UIScrollView>();
			//给Panel中的cliping添加Move事件OnMove
            if (m_ScrollView != null)
            {
                // Assigning with = replaces any handler already on that panel's onClipMove.
                m_ScrollView.GetComponent<UIPanel>().onClipMove = OnMove;
            }
			//清理列表
            m_Children.Clear();
			//获取将要被包裹的子对象
            for (int i = 0; i < m_Trans.childCount; i++)
            {
                m_Children.Add(m_Trans.GetChild(i));
            }
			//以名字排序子对象
            m_Children.Sort(UIGrid.SortByName);
            // Without a scroll view, nothing is hidden or shown and no move handler is attached.
            if(m_ScrollView == null)
            {
                return;
            }
			//自动选择方向
            if(m_ScrollView.movement == UIScrollView.Movement.Horizontal)
            {
                m_Horizontal = true;
            }
            else if(m_ScrollView.movement == UIScrollView.Movement.Vertical)
            {
                m_Horizontal = false;
            }
            WrapContent();
        }

        protected virtual void OnMove(UIPanel panel)
        {
            WrapContent();
        }

        protected virtual void OnDestroy()
        {
            if (m_ScrollView != null && m_Panel != null)
            {
                m_Panel.onClipMove -= OnMove;
            }
        }

		//包裹内容，隐藏或显示子对象
        private void WrapContent()
        {
			//获取panel的世界坐标四个角的世界坐标
            Vector3[] worldCorners = m_Panel.worldCorners;
            for (int i = 0; i < 4; i++)
            {
                Vector3 v = worldCorners[i];
                // In grid-local space the corners compare directly with child localPosition
                // values; corners 0 and 2 are opposite, so their midpoint is the panel centre.
                v = m_Trans.InverseTransformPoint(v);
                worldCorners[i] = v;
            }
            Vector3 center = Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f);

            if (this.m_Horizontal)
            {
                int index = 0;
                int count = this.m_Children.Count;
                while (index < count)
                {
                    Transform child = this.m_Children[index];
                    // Example: corners span x from -150 to 250, so center is 50. A child at x 250,
                    // with zero clip offset and grid position, gives distance 200. That falls
                    // inside the range -250 to 350, so the child stays active.
                    float distance = child.localPosition.x - center.x;
                    float min = worldCorners[0].x - 100f;
                    float max = worldCorners[2].x + 100f;
                    distance += m_Panel.clipOffset.x - m_Trans.localPosition.x;
                    // A child that is being pressed keeps its current state, so a press or drag on
                    // it is not cut off.
                    if (!UICamera.IsPressed(child.gameObject))
                    {
                        NGUITools.SetActive(child.gameObject, distance > min && distance < max);
                    }
                    index++;
                }
            }
            else
            {
                int index = 0;
                int count = m_Children.Count;
                while (index < count)
                {
                    Transform child = m_Children[index];
                    float distance = child.localPosition.y - center.y;
                    float min = worldCorners[0].y - 100f;
                    float max = worldCorners[2].y + 100f;
                    distance += m_Panel.clipOffset.y - m_Trans.localPosition.y;
                    if (!UICamera.IsPressed(child.gameObject))
                    {
                        // Unlike the horizontal branch, this branch calls SetActive only when the
                        // state actually changes.
                        bool activeSelf = child.gameObject.activeSelf;
                        bool visible = distance > min && distance < max;
                        if (activeSelf != visible)
                        {
                            NGUITools.SetActive(child.gameObject, visible);
                        }
                    }
                    index++;
                }
            }
        }
    }
}
