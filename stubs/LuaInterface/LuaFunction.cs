// Stand-in for uLua's LuaInterface.LuaFunction: a Lua function that C# calls.
namespace LuaInterface
{
    public class LuaFunction : LuaBase
    {
        internal LuaFunction(LuaScriptMgr mgr, int reference) : base(mgr, reference)
        {
        }

        /// <summary>
        /// Calls the function with the arguments and returns its results (empty when it returns none).
        /// A Lua error is thrown as a LuaScriptException.
        /// </summary>
        public object[] Call(params object[] args)
        {
            int top = BeginPCall();
            foreach (object arg in args ?? new object[0])
            {
                LuaScriptMgr.PushVarObject(m_mgr.Handle, arg);
            }
            return m_mgr.PCallResults(top, args == null ? 0 : args.Length);
        }

        /// <summary>
        /// Pushes an error handler and the function on the main state; the caller pushes the arguments
        /// there and calls PCall and EndPCall with the returned index.
        /// </summary>
        public int BeginPCall()
        {
            return m_mgr.PushFunction(m_ref);
        }

        public void PCall(int top, int nargs)
        {
            m_mgr.PCall(top, nargs);
        }

        public void EndPCall(int top)
        {
            LuaScriptMgr.State(m_mgr.Handle).SetTop(top - 1);
        }
    }
}
