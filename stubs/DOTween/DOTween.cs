// Stand-in for DOTween (namespace DG.Tweening): the code only imports the namespace, so a marker type is all it needs.
namespace DG.Tweening
{
    /// <summary>Marks the namespace; no tween is used.</summary>
    public static class DOTween
    {
    }
}
