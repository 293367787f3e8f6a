/// <summary>
/// Value of UIAdapter.Method, in UIAdapter.Adapt's case order (4, RenderQueue, is set on effects).
/// </summary>
public enum UIAdaptMethod
{
    Fill = 0,
    Scale = 1,
    Offset = 2,
    Stretch = 3,
    RenderQueue = 4,
    Depth = 5,
}
