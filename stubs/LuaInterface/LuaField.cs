// Stand-in for uLua's LuaField: a field a wrap publishes with its getter and setter callbacks.
using LuaInterface;

public class LuaField
{
    public readonly string name;
    public readonly LuaCSFunction getter;
    /// <summary>
    /// Null for a read-only field: an assignment from Lua raises an error.
    /// </summary>
    public readonly LuaCSFunction setter;

    public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
    {
        this.name = name;
        this.getter = getter;
        this.setter = setter;
    }
}
