namespace Framework.Manager
{
    /// <summary>
    /// Progress callback of the resource check and download ("download|...", "confirm", "loading").
    /// </summary>
    public delegate void calFunc(string state);
}
