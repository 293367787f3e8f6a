// Stand-in for uLua's LuaMethod: a name a wrap publishes with the callback that runs it.
using LuaInterface;

public class LuaMethod
{
    public readonly string name;
    public readonly LuaCSFunction func;

    public LuaMethod(string name, LuaCSFunction func)
    {
        this.name = name;
        this.func = func;
    }
}
