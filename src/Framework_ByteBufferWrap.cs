/*
 * Exposes Framework.ByteBuffer to Lua scripts as a library of static callbacks registered under
 * the name "Framework.ByteBuffer". Register pairs each Lua-side name with a callback and hands the
 * table to LuaScriptMgr.RegisterLib, so Register must run on a Lua state before scripts use these
 * names. Every instance callback expects the ByteBuffer at stack index 1 (the self passed by Lua's
 * colon call syntax) and any argument at index 2. It forwards to the matching ByteBuffer method,
 * pushes any result, and returns how many values it pushed, 0 or 1. New builds instances from zero
 * or one argument, and GetClassType hands back the wrapped Type.
 */
using System;
using LuaInterface;

public class Framework_ByteBufferWrap
{
	/// <summary>
	/// Cached Type of the wrapped class, pushed as-is by GetClassType.
	/// </summary>
	private static Type classType = typeof(Framework.ByteBuffer);

	/// <summary>
	/// Installs the method table and the empty field table into the Lua state L, with
	/// typeof(object) given as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each string is the exact name Lua code must call, and casing varies between entries, for
		// example WriteUint but ReadUInt. Besides the ByteBuffer methods, "New" maps to the
		// constructor callback and "GetClassType" maps to the Type getter.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Close", Close),
			new LuaMethod("WriteByte", WriteByte),
            new LuaMethod("WriteInt", WriteInt),
			new LuaMethod("WriteUshort", WriteUshort),
			new LuaMethod("WriteShort", WriteShort),
			new LuaMethod("WriteUint", WriteUint),
			new LuaMethod("WriteLong", WriteLong),
			new LuaMethod("WriteFloat", WriteFloat),
			new LuaMethod("WriteDouble", WriteDouble),
			new LuaMethod("WriteString", WriteString),
            new LuaMethod("WriteFixString", WriteFixString),
			new LuaMethod("WriteBytes", WriteBytes),
			new LuaMethod("WriteBuffer", WriteBuffer),
			new LuaMethod("ReadByte", ReadByte),
			new LuaMethod("ReadInt", ReadInt),
			new LuaMethod("ReadUInt", ReadUInt),
			new LuaMethod("ReadShort", ReadShort),
			new LuaMethod("ReadUShort", ReadUShort),
			new LuaMethod("ReadLong", ReadLong),	
			new LuaMethod("ReadULong", ReadULong),	
			new LuaMethod("ReadFloat", ReadFloat),
			new LuaMethod("ReadDouble", ReadDouble),
			new LuaMethod("ReadString", ReadString),
			new LuaMethod("ReadBytes", ReadBytes),
			new LuaMethod("ReadBuffer", ReadBuffer),
			new LuaMethod("ToBytes", ToBytes),
            new LuaMethod("Flush", Flush),
            new LuaMethod("New", _CreateFramework_ByteBuffer),
            new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so no fields or properties are exposed, only the methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Framework.ByteBuffer", typeof(Framework.ByteBuffer), regs, fields, typeof(object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFramework_ByteBuffer(IntPtr L)
    {
        // The number of arguments on the Lua stack picks the constructor overload.
        int count = LuaDLL.lua_gettop(L);

        // No arguments gives a new, empty buffer.
        if (count == 0)
        {
            Framework.ByteBuffer obj = new Framework.ByteBuffer();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 1)
        {
            // With one argument, the value at index 1 is converted to a byte array and used to
            // build the buffer.
            byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
            Framework.ByteBuffer obj = new Framework.ByteBuffer(arg0);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // Any other count, for example New(a, b), raises a Lua error naming this method.
            LuaDLL.luaL_error(L, "invalid arguments to method: Framework.ByteBuffer.New");
            return 0;
        }		
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached Type object rather than an instance.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		// Exactly one argument is required, the buffer itself, so buf:Close() passes the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fetches the ByteBuffer at index 1 and casts it. The type-name string identifies the
		// expected type when the lookup reports a bad self.
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		// GetNumber yields a double, so the cast truncates any fraction toward zero, for example
		// 3.7 is written as 3.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteByte(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteInt(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The Lua number is cast to int and loses any fractional part before it is written.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.WriteInt(arg0);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteUshort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		// Same pattern as WriteByte, narrowed to an unsigned 16-bit value.
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteUshort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		// Same pattern, narrowed to a signed 16-bit value.
		short arg0 = (short)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteShort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteUint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		// Same pattern, narrowed to an unsigned 32-bit value.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteUint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		// The value arrives as a double, so integers beyond 2^53 are already rounded before this
		// cast. For example, 9007199254740993 reaches WriteLong as 9007199254740992.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteLong(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
		// Narrowing from double to float drops precision, so 0.1 is written as the nearest float,
		// not the nearest double.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteFloat(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteDouble(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // No cast is needed because GetNumber already returns a double, which makes this the only
        // numeric write that keeps the full Lua value.
        Double arg0 = LuaScriptMgr.GetNumber(L, 2);
        obj.WriteDouble(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The text argument at index 2 is read as a C# string before it goes to the buffer.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.WriteString(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteFixString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The argument is read exactly as in WriteString. Only the ByteBuffer method called
        // differs.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.WriteFixString(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteBytes(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // A Lua array argument is converted element by element into a byte array and appended in
        // one call.
        byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
        obj.WriteBytes(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteBuffer(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Wraps the Lua value at index 2 as a LuaStringBuffer, the type ReadBuffer returns, so the
        // two form a matching pair.
        LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
        obj.WriteBuffer(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadByte(IntPtr L)
    {
        // Read callbacks take only the buffer and push exactly one result, hence the return of 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The byte comes from the buffer's ReadByte, not from Lua, and is pushed back as a Lua
        // value.
        Byte arg0 = obj.ReadByte();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadInt(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Returns the signed 32-bit value read from the buffer to Lua.
        int arg0 = obj.ReadInt();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadUInt(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Unsigned variant of ReadInt, exposed to Lua as "ReadUInt".
        uint arg0 = obj.ReadUInt();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadShort(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Signed 16-bit read, the counterpart of WriteShort.
        short arg0 = obj.ReadShort();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadUShort(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Unsigned 16-bit read, the counterpart of WriteUshort.
        ushort arg0 = obj.ReadUShort();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadLong(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The 64-bit value is handed to Push as a long.
        long arg0 = obj.ReadLong();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadULong(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Unsigned 64-bit read. No unsigned 64-bit write is registered in this wrapper.
        ulong arg0 = obj.ReadULong();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadFloat(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Float read, the counterpart of WriteFloat.
        float arg0 = obj.ReadFloat();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadDouble(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Double read, the counterpart of WriteDouble.
        double arg0 = obj.ReadDouble();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The string produced by ByteBuffer.ReadString is pushed as a Lua value.
        string arg0 = obj.ReadString();
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadBytes(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // ReadBytes takes no length from Lua, so the buffer alone decides how many bytes come
        // back.
        Byte[] arg0 = obj.ReadBytes();
        // PushArray is used rather than Push so the byte array goes to Lua through the array path.
        LuaScriptMgr.PushArray(L,arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadBuffer(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        LuaStringBuffer arg0 = obj.ReadBuffer();
        // Pushes the LuaStringBuffer, which Lua code can pass back into WriteBuffer.
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToBytes(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // The buffer's contents as a byte array, pushed with PushArray like ReadBytes.
        Byte[] arg0 = obj.ToBytes();
        LuaScriptMgr.PushArray(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Flush(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Framework.ByteBuffer obj = (Framework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.ByteBuffer");
        // Returns 0 because Flush pushes no result to Lua.
        obj.Flush();
        return 0;
    }
}
