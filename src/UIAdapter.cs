/*
 * Fits NGUI widgets, cameras, anchors, renderers and positions to the screen shape, picking the
 * kind of adjustment from the integer Method cast to UIAdaptMethod. Awake records the starting
 * scale (or camera size or field of view) and anchor pixel offset, then adapts once. Later
 * adaptations work from those recorded values, so repeating them gives the same result. Update
 * re-runs Adapt on this object and every adapter below it whenever AdaptNow is set; it starts
 * true, so the first frame adapts again. Fill and Offset only apply the ratio when ScaleAdapter
 * finds a Scale adapter on this object or above it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI镜头自适应.
/// 挂载UI物件（有Anchor）上或者物件的父节点上
/// </summary>
/// depend Component:
///     UIAnchor, UIWidget
[ExecuteInEditMode]
public class UIAdapter : MonoBehaviour 
{
    /// <summary>
    /// Read as a UIAdaptMethod in Adapt; a value matching no case does nothing.
    /// </summary>
    public int Method;
    public bool AdaptNow = true;

    /// <summary>
    /// For a camera, x holds the orthographic size or field of view instead of a scale, and the
    /// Scale case reads it back from there.
    /// </summary>
    private Vector3 mInitialScale;
    private Vector2 mInitialOffset = Vector2.zero;

    public const float DEFAULT_ASPECT_RATIO = 16.0f / 9.0f;

    /// <summary>
    /// Its meaning depends on Method: the target pixel offset for Offset, the step between elements
    /// for Stretch, and the base depth in x for Depth.
    /// </summary>
    public Vector2 AdaptValue = new Vector2();
    public List<Transform> Elements = new List<Transform>();

	int mScreenWidth { get { return Screen.width; } }
    int mScreeHeight { get { return Screen.height; } }

    void Awake()
    {
        mInitialScale = transform.localScale;
        if (GetComponent<Camera>())
        {
            mInitialScale.x = GetComponent<Camera>().orthographic ?
                        GetComponent<Camera>().orthographicSize :
                        GetComponent<Camera>().fieldOfView;
        }

        UIAnchor tAnchor = GetComponent<UIAnchor>();
        if (tAnchor != null)
        {
            mInitialOffset = tAnchor.pixelOffset;
        }

        if (!Application.isPlaying)
        {

            Vector3 pPosition = transform.position;
            Vector3 pScale = transform.localScale;
            // In the editor, an object without a parent is moved under the UI anchor, and its old
            // world position and scale become its local values there.
            if (transform.parent == null)
            {
                transform.parent = GameObject.Find("UIRoot/Camera/Anchor").transform;
                transform.localScale = pScale;
                transform.localPosition = pPosition;
            }
        }

        Adapt();
    }

    void Update()
    {
        if (AdaptNow)
        {
            // Cleared before adapting so the pass runs once per request; GetComponentsInChildren
            // also returns this component.
            AdaptNow = false;
            foreach (UIAdapter tAdapter in GetComponentsInChildren<UIAdapter>())
            {
                tAdapter.Adapt();
            }
        }
    }

    void Adapt()
    {
        // Height over width compared with 16:9; a 1080x1920 screen gives 1.778 / 1.778 = 1, a
        // 1080x2400 screen gives 1.778 / 2.222 = 0.8.
        float rAspectRatioWH = mScreeHeight / (float)mScreenWidth;
        float rAdaptRatio = DEFAULT_ASPECT_RATIO / rAspectRatioWH;

        UIWidget tUIWidget = GetComponent<UIWidget>();
        switch ((UIAdaptMethod)Method)
        {
            case UIAdaptMethod.Fill:
                {
                    // 需要UIWidget组件与UIRoot根节点
                    if (tUIWidget == null) break;
                    if (rAdaptRatio > 1f) rAdaptRatio = 1f;

                    GameObject tUIRoot = null;
                    if (GameObject.Find("UIRoot") != null)
                        tUIRoot = GameObject.Find("UIRoot");
                    else if (GameObject.Find("GUIRoot") != null)
                        tUIRoot = GameObject.Find("GUIRoot");
                    // Width in UIRoot units for the screen's shape; with activeHeight 720 on
                    // 1080x2400 it is 720 / 2.222 = 324, or 324 / 0.8 = 405 when a Scale adapter
                    // applies.
                    tUIWidget.width = (int)(tUIRoot.GetComponent<UIRoot>().activeHeight
                                        / rAspectRatioWH / (ScaleAdapter == null ? 1f : rAdaptRatio));
                    UIAdapter tAdapter = NGUITools.FindInParents<UIAdapter>(gameObject);
                    if (tAdapter != null && tAdapter.Method == (int)UIAdaptMethod.Scale)
                    {
                        // Dividing by that adapter's x scale cancels the scaling it will apply, so
                        // the widget still spans the computed width.
                        tUIWidget.width = (int)(tUIWidget.width / tAdapter.transform.localScale.x);
                    }
                    break;
                }

            case UIAdaptMethod.Scale:
                if (tUIWidget != null)
                {
                    // Width is computed before height is overwritten, keeping the widget's shape;
                    // 200x100 on a 1080-pixel-high screen becomes 2160x1080.
                    tUIWidget.width = mScreeHeight * tUIWidget.width / tUIWidget.height;
                    tUIWidget.height = mScreeHeight;
                    break;
                }
                else if (GetComponent<Camera>() != null)
                {
                    // Set from the Awake value, so the Awake and Update calls give the same size.
                    // With size 5 and ratio 2 the size becomes 3.75.
                    if (GetComponent<Camera>().orthographic)
                    {
                        GetComponent<Camera>().orthographicSize = mInitialScale.x + (mInitialScale.x / rAdaptRatio - mInitialScale.x) / 2;
                    }
                    else
                    {
                        GetComponent<Camera>().fieldOfView = mInitialScale.x + (mInitialScale.x / rAdaptRatio - mInitialScale.x) / 2;
                    }
                    break;
                }

                // Reached only when there is neither a widget nor a camera; the ratio is capped at
                // 1, so the object shrinks on narrow screens but never grows.
                if (rAdaptRatio > 1f) rAdaptRatio = 1f;
                transform.localScale = mInitialScale * rAdaptRatio;

                UIAnchor tAnchor = GetComponent<UIAnchor>();
                if (tAnchor != null)
                {
                    // The Awake offset is converted from UIRoot units to screen pixels, then
                    // scaled; offset (10, 0) with screen height 1080, activeHeight 720 and ratio
                    // 0.8 gives (12, 0).
                    tAnchor.pixelOffset = (mInitialOffset * mScreeHeight /
                        (GameObject.Find("UIRoot") ?? GameObject.Find("GUIRoot")).GetComponent<UIRoot>().activeHeight) * rAdaptRatio;
                }
                break;

            case UIAdaptMethod.Offset:
                {
                    UIAnchor pAnchor = GetComponent<UIAnchor>();
                    if (pAnchor == null) return;
                    if (rAdaptRatio > 1f) rAdaptRatio = 1f;
                    // AdaptValue is treated like the recorded offset above, shrunk by the capped
                    // ratio only under a Scale adapter.
                    pAnchor.pixelOffset = ((ScaleAdapter == null ?
                        AdaptValue : AdaptValue * rAdaptRatio) * mScreeHeight /
                        (GameObject.Find("UIRoot") ?? GameObject.Find("GUIRoot")).GetComponent<UIRoot>().activeHeight);
                    break;
                }

            case UIAdaptMethod.Stretch:
                {
                    if (Elements.Count < 2) break;
                    // When the ratio is at most 1, dividing here and multiplying by the ratio
                    // below cancel, so spacing stays AdaptValue; above 1 the spacing grows by the
                    // ratio.
                    Vector3 pDistance = rAdaptRatio > 1f ? AdaptValue : AdaptValue / rAdaptRatio;
                    Vector3 pOffset = Elements[0].localPosition;
                    // The row is centred on x = 0 at the first element's y and z.
                    pOffset.x = 0;
                    bool isOdd = Elements.Count % 2 == 1;
                    // Elements are placed in mirrored pairs from the outside in, so their order in
                    // the list sets their left-to-right order.
                    for (int i = 0, count = Elements.Count / 2; i < count; i++)
                    {
                        // With four elements they land at -1.5, -0.5, 0.5 and 1.5 steps; with three,
                        // the outer two at -1 and 1, and the middle one stays.
                        Elements[i].localPosition = pOffset - ((count - i - 1) * 2 + (isOdd ? 2 : 1))
                             * pDistance / 2f * rAdaptRatio;
                        Elements[Elements.Count - i - 1].localPosition = pOffset + ((count - i - 1) * 2 + (isOdd ? 2 : 1))
                            * pDistance / 2f * rAdaptRatio;
                    }
                    break;
                }

            case UIAdaptMethod.RenderQueue:
                {
                    foreach (MeshRenderer tMeshRenderer in transform.GetComponentsInChildren<MeshRenderer>())
                    {
                        if (tMeshRenderer != null && tMeshRenderer.material != null)
                        {
                            if (NGUITools.FindInParents<UIPanel>(transform) != null)
                            {
                                // Places these renderers 100 above the nearest panel's starting
                                // queue; material gives each renderer its own copy.
                                tMeshRenderer.material.renderQueue = NGUITools.FindInParents<UIPanel>(transform).startingRenderQueue + 100;
                            }
                        }
                    }
                    foreach (ParticleSystem particlesys in transform.GetComponentsInChildren<ParticleSystem>())
                    {
                        if (particlesys.GetComponent<Renderer>() != null && particlesys.GetComponent<Renderer>().sharedMaterial != null)
                        {
                            if (NGUITools.FindInParents<UIPanel>(transform) != null)
                            {
                                // Changing sharedMaterial alters the queue for every renderer that
                                // uses that material.
                                particlesys.GetComponent<Renderer>().sharedMaterial.renderQueue = NGUITools.FindInParents<UIPanel>(transform).startingRenderQueue + 100;
                            }
                        }
                    }
                    break;
                }

            case UIAdaptMethod.Depth:
                if (rAdaptRatio < 1f)
                {
                    Vector3 tPos = transform.localPosition;
                    // The depth grows with the fourth power of the inverse ratio; AdaptValue.x 10
                    // at ratio 0.8 gives 10 / 0.4096 ≈ 24.4.
                    tPos.z = AdaptValue.x / rAdaptRatio / rAdaptRatio / rAdaptRatio / rAdaptRatio;
                    transform.localPosition = tPos;
                }
                break;
            default: break;
        }
    }

    public UIAdapter ScaleAdapter
    {
        get
        {
            foreach (UIAdapter tAdapter in transform.GetComponents<UIAdapter>())
            {
                if (tAdapter.Method == (int)UIAdaptMethod.Scale) return tAdapter;
            }

             // Walks up the parents and stops before the one named Anchor, returning the first
             // Scale adapter found, or null.
             for(Transform tParent= transform.parent; tParent != null && tParent.name != "Anchor"; tParent=tParent.parent)
            {
                foreach (UIAdapter tAdapter in tParent.GetComponents<UIAdapter>())
                {
                    if (tAdapter.Method == (int)UIAdaptMethod.Scale) return tAdapter;
                }
            }

            return null;
        }
    }
}
