// Stand-in for uLua's LuaStringBuffer: raw bytes that travel as a Lua string.
public class LuaStringBuffer
{
    public byte[] buffer;

    public LuaStringBuffer(byte[] buf)
    {
        buffer = buf;
    }
}
