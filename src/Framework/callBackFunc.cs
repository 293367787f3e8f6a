namespace Framework
{
    /// <summary>
    /// Called with the asset once an asynchronous load has finished.
    /// </summary>
    public delegate void callBackFunc(UnityEngine.Object obj);
}
