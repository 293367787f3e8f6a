using Framework.Core;

namespace Framework.Manager
{
    /// <summary>
    /// Manager component kept under "ThreadManager"; nothing in the game asks it for anything yet.
    /// </summary>
    public class ThreadManager : View
    {
    }
}
