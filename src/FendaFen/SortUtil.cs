/*
 * Adjusts the draw order of everything under this object, once in Awake and again on any frame
 * where IsRef is set. In render-queue mode it shifts each child renderer's shared material queue.
 * In sorting-order mode it sets the UIPanel's sortingOrder to indexnum.
 */
using UnityEngine;
namespace FendaFen
{
    public class SortUtil : MonoBehaviour
    {
        public bool IsRef = false;
        public bool IsPaper = false;
        public int indexnum = 0;
        private bool IsAdd = false;
        public SortRenderType sortrendertype = SortRenderType.RENDERQUEUE;
        void Update()
        {
            if (IsRef)
            {
                IsRef = false;
                SetRender();
            }
        }
        void Awake()
        {
            SetRender();
        }
        public void SetRender()
        {
            if (sortrendertype == SortRenderType.RENDERQUEUE)
            {
                foreach (Renderer render in gameObject.GetComponentsInChildren<Renderer>())
                {
                    // Changing sharedMaterial affects every renderer that uses the same material,
                    // and repeated calls add again rather than set a fixed value. Steps add
                    // indexnum until a paper object reaches 3050 or more; after that, later steps
                    // add 1. Queues above 3400 reset to 3100; for example, 3390 + 20 becomes 3100.
                    render.sharedMaterial.renderQueue += IsAdd == true ? 1 : indexnum;
                    if (render.sharedMaterial.renderQueue > 3400) {
                        render.sharedMaterial.renderQueue = 3100;
                    }
                    if (IsAdd == false && IsPaper == true && render.sharedMaterial.renderQueue >= 3050)
                    {
                        IsAdd = true;
                    }
                }
            }
            else if (sortrendertype == SortRenderType.SORTINGORDER)
            {
                // Requires a UIPanel on this object.
                gameObject.GetComponent<UIPanel>().sortingOrder = indexnum;
            }
        }
    }
}
