// Stand-in for uLua's LuaScriptMgr over NLua (real Lua 5.4 through KeraLua): the game's Lua manager, and
// the static helpers that the generated wraps (src/*Wrap.cs) call to publish classes and move values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LuaInterface;
using NLua.Exceptions;
using UnityEngine;

public class LuaScriptMgr
{
    /// <summary>
    /// Lua side of the stand-in. guard turns a failed callback's (ErrorTag, message) into a Lua error;
    /// register builds a wrap's dotted table and its class (lib, get, set, base). NLua gives each type
    /// of object a metatable (registry[assembly-qualified name]); its index function is replaced so that
    /// an object of a wrapped type (or subtype) finds its wrap's members, then its base wraps', then
    /// NLua's reflection, and the metatable's assignments go to the wrap's setters first. register makes
    /// the wrapped type's metatable itself, from the one NLua made for a sample object, so that this
    /// holds for objects that NLua pushes too.
    /// </summary>
    const string Kernel = @"
local ERR, classof_cs, sample = ...
local reg = debug.getregistry()
local template = getmetatable(sample)
local nindex = reg.luaNet_indexfunction
local k = {}

local function pass(...)
    if rawequal((...), ERR) then
        error(select(2, ...), 0)
    end
    return ...
end

function k.guard(f)
    return function(...)
        return pass(f(...))
    end
end
classof_cs = k.guard(classof_cs)

function k.traceback(e)
    return debug.traceback(tostring(e), 2)
end

local function lookup(cls, key)
    while cls do
        local v = rawget(cls.lib, key)
        if v ~= nil then
            return v
        end
        local g = cls.get[key]
        if g then
            return nil, g
        end
        cls = cls.base
    end
end

local function assign(cls, o, key, v, other)
    while cls do
        local s = cls.set[key]
        if s then
            s(o, key, v)
            return
        end
        if cls.get[key] then
            error('field or property ' .. tostring(key) .. ' is read only', 3)
        end
        cls = cls.base
    end
    other(o, key, v)
end

local mtclass = setmetatable({}, { __mode = 'k' })

local function prepare(mt, cls)
    local nnew = mt.__newindex
    mt.__newindex = function(o, key, v)
        assign(cls, o, key, v, nnew)
    end
    mt.__eq = rawget(cls.lib, '__eq') or mt.__eq
    mtclass[mt] = cls
end

local function classof(o)
    local mt = getmetatable(o)
    local cls = mtclass[mt]
    if cls == nil then
        cls = classof_cs(o) or false
        if cls then
            prepare(mt, cls)
        end
        mtclass[mt] = cls
    end
    return cls
end

local function index(o, key)
    local cls = classof(o)
    if cls then
        local v, g = lookup(cls, key)
        if g then
            return g(o, key)
        end
        if v ~= nil then
            return v
        end
    end
    return nindex(o, key)
end
reg.luaNet_indexfunction = index

function k.register(name, methods, get, set, typename)
    local t = _G
    for part in string.gmatch(name, '[^%.]+') do
        local n = rawget(t, part)
        if n == nil then
            n = {}
            rawset(t, part, n)
        end
        t = n
    end
    local cls = { lib = t, get = {}, set = {} }
    for key, f in pairs(methods) do
        rawset(t, key, k.guard(f))
    end
    for key, f in pairs(get) do
        cls.get[key] = k.guard(f)
    end
    for key, f in pairs(set) do
        cls.set[key] = k.guard(f)
    end
    setmetatable(t, {
        __index = function(t, key)
            local v, g = lookup(cls, key)
            if g then
                return g(t, key)
            end
            return v
        end,
        __newindex = function(t, key, v)
            assign(cls, t, key, v, rawset)
        end,
    })
    local mt = reg[typename]
    if mt == nil then
        mt = {}
        for key, v in pairs(template) do
            mt[key] = v
        end
        mt.cache, mt.__name, mt.__index = {}, typename, index
        reg[typename] = mt
    end
    prepare(mt, cls)
    return cls
end

function k.getpath(path)
    local v = _G
    for part in string.gmatch(path, '[^%.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then
            return nil
        end
        v = v[part]
    end
    return v
end

function k.setpath(path, value)
    local t = _G
    local head, last = string.match(path, '^(.*)%.([^%.]*)$')
    if head then
        for part in string.gmatch(head, '[^%.]+') do
            local n = t[part]
            if n == nil then
                n = {}
                t[part] = n
            end
            t = n
        end
    else
        last = path
    end
    t[last] = value
end

return k
";

    /// <summary>
    /// Light userdata that a failed callback returns first, before its message.
    /// </summary>
    static readonly IntPtr ErrorTag = new IntPtr(0x4C554145);
    static readonly List<string> m_searchPaths = new List<string>();
    static readonly Dictionary<IntPtr, LuaScriptMgr> m_states = new Dictionary<IntPtr, LuaScriptMgr>();

    NLua.Lua m_lua;
    KeraLua.Lua m_state;
    int m_kernel;
    /// <summary>
    /// Every native callback handed to Lua, kept so that the collector leaves it alone.
    /// </summary>
    readonly List<KeraLua.LuaFunction> m_callbacks = new List<KeraLua.LuaFunction>();
    /// <summary>
    /// Each wrapped type, with the registry reference of its class table and the base type its wrap named.
    /// </summary>
    readonly Dictionary<Type, int> m_classes = new Dictionary<Type, int>();
    readonly Dictionary<Type, Type> m_baseTypes = new Dictionary<Type, Type>();

    internal IntPtr Handle
    {
        get { return m_state.Handle; }
    }

    /// <summary>
    /// Opens the Lua state (standard libraries and NLua's CLR package, luanet), installs the wrap
    /// machinery, points package.path at the search paths and registers the wraps (LuaBinder.Bind, in
    /// the Game assembly).
    /// </summary>
    public void Init()
    {
        // A second Init (GameManager.GotoLogin after InitNew) replaces the state it opened before.
        Destroy();
        m_lua = new NLua.Lua();
        m_lua.LoadCLRPackage();
        m_state = m_lua.State;
        m_state.Encoding = Encoding.UTF8;
        m_states[m_state.Handle] = this;

        m_state.LoadString(Kernel, "=LuaScriptMgr");
        m_state.PushLightUserData(ErrorTag);
        m_state.PushCFunction(Native(ClassOf));
        m_lua.Push(new object());
        Check(m_state.PCall(3, 1, 0), 0);
        m_kernel = m_state.Ref(KeraLua.LuaRegistry.Index);
        SetPackagePath();
        Type.GetType("LuaBinder, Game", true).GetMethod("Bind").Invoke(null, new object[] { m_state.Handle });
        LinkBases();
    }

    /// <summary>
    /// Adds a folder that DoFile and require search, in the order added (a '/' is appended if missing).
    /// </summary>
    public static void AddSearchPath(string path)
    {
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        if (!m_searchPaths.Contains(path))
        {
            m_searchPaths.Add(path);
            SetPackagePath();
        }
    }

    public static void RemoveSearchPath(string path)
    {
        m_searchPaths.Remove(path.EndsWith("/") ? path : path + "/");
        SetPackagePath();
    }

    static void SetPackagePath()
    {
        List<string> patterns = new List<string>();
        foreach (string path in m_searchPaths)
        {
            patterns.Add(path + "?.lua");
        }
        foreach (LuaScriptMgr mgr in m_states.Values)
        {
            mgr.m_state.GetGlobal("package");
            PushString(mgr.m_state, string.Join(";", patterns));
            mgr.m_state.SetField(-2, "path");
            mgr.m_state.Pop(1);
        }
    }

    /// <summary>
    /// Runs Lua file name ("a/b", ".lua" optional) from the first search path that has it and returns
    /// its results. A missing file is logged and gives null; a Lua error is thrown.
    /// </summary>
    public object[] DoFile(string fileName)
    {
        string name = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
        foreach (string path in m_searchPaths)
        {
            string file = path + name + ".lua";
            if (File.Exists(file))
            {
                int top = m_state.GetTop();
                PushKernel(m_state, "traceback");
                Check(m_state.LoadFile(file), top);
                return PCallResults(top + 1, 0);
            }
        }
        Debug.LogError("DoFile: " + name + ".lua is on no search path");
        return null;
    }

    /// <summary>
    /// Runs a chunk of Lua and returns its results; a Lua error is thrown.
    /// </summary>
    public object[] DoString(string chunk)
    {
        int top = m_state.GetTop();
        PushKernel(m_state, "traceback");
        Check(m_state.LoadString(chunk, "chunk"), top);
        return PCallResults(top + 1, 0);
    }

    /// <summary>
    /// Calls the Lua function at a dotted path ("Module.func") and returns its results; null when there
    /// is no such function. A Lua error is thrown.
    /// </summary>
    public object[] CallLuaFunction(string name, params object[] args)
    {
        int top = m_state.GetTop();
        PushKernel(m_state, "traceback");
        if (!PushPath(name))
        {
            m_state.SetTop(top);
            return null;
        }
        foreach (object arg in args ?? new object[0])
        {
            PushVarObject(m_state.Handle, arg);
        }
        return PCallResults(top + 1, args == null ? 0 : args.Length);
    }

    /// <summary>
    /// The value at a dotted path ("Module.field", or a global), read as Lua reads it (a wrap's getters
    /// run), converted as GetVarObject does; null when missing. Setting creates missing tables on the path.
    /// </summary>
    public object this[string path]
    {
        get
        {
            int top = m_state.GetTop();
            PushKernel(m_state, "traceback");
            PushKernel(m_state, "getpath");
            PushString(m_state, path);
            object[] results = PCallResults(top + 1, 1);
            return results.Length == 0 ? null : results[0];
        }
        set
        {
            int top = m_state.GetTop();
            PushKernel(m_state, "traceback");
            PushKernel(m_state, "setpath");
            PushString(m_state, path);
            PushVarObject(m_state.Handle, value);
            PCallResults(top + 1, 2);
        }
    }

    /// <summary>
    /// Calls the Lua layer's global Update(deltaTime), if it has one; LateUpate and FixedUpdate do the
    /// same for LateUpdate() and FixedUpdate(fixedDeltaTime).
    /// </summary>
    public void Update()
    {
        CallLuaFunction("Update", Time.deltaTime);
    }

    public void LateUpate()
    {
        CallLuaFunction("LateUpdate");
    }

    public void FixedUpdate()
    {
        CallLuaFunction("FixedUpdate", Time.fixedDeltaTime);
    }

    /// <summary>
    /// Closes the Lua state; later calls find no function.
    /// </summary>
    public void Destroy()
    {
        if (m_lua == null)
        {
            return;
        }
        m_states.Remove(m_state.Handle);
        m_lua.Dispose();
        m_lua = null;
        m_callbacks.Clear();
        m_classes.Clear();
        m_baseTypes.Clear();
    }

    /// <summary>
    /// Publishes a wrap: the dotted global table libName gets the methods, its fields read and write
    /// through the getters and setters, and objects of type t (or a subtype) pushed to Lua get the same
    /// members, then (see LinkBases) those of the nearest wrapped type among baseType and its ancestors.
    /// </summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        LuaScriptMgr mgr = Of(L);
        KeraLua.Lua s = mgr.m_state;
        int top = s.GetTop();
        mgr.PushKernel(s, "register");
        PushString(s, libName);
        s.NewTable();
        foreach (LuaMethod m in regs)
        {
            mgr.SetFunction(m.name, m.func);
        }
        s.NewTable();
        foreach (LuaField f in fields)
        {
            mgr.SetFunction(f.name, f.getter);
        }
        s.NewTable();
        foreach (LuaField f in fields)
        {
            mgr.SetFunction(f.name, f.setter);
        }
        PushString(s, t.AssemblyQualifiedName);
        mgr.Check(s.PCall(5, 1, 0), top);
        mgr.m_classes[t] = s.Ref(KeraLua.LuaRegistry.Index);
        mgr.m_baseTypes[t] = baseType;
    }

    /// <summary>
    /// Sets each wrap class's base to the class of the nearest wrapped type among the base type its wrap
    /// named and that type's ancestors, once every wrap is registered.
    /// </summary>
    void LinkBases()
    {
        foreach (KeyValuePair<Type, Type> c in m_baseTypes)
        {
            m_state.RawGetInteger(KeraLua.LuaRegistry.Index, m_classes[c.Key]);
            PushString(m_state, "base");
            if (!PushClass(m_state, c.Value))
            {
                m_state.PushNil();
            }
            m_state.RawSet(-3);
            m_state.Pop(1);
        }
    }

    /// <summary>
    /// Sets name = the callback in the table on top of the stack (nothing for a null callback).
    /// </summary>
    void SetFunction(string name, LuaCSFunction func)
    {
        if (func != null)
        {
            PushString(m_state, name);
            m_state.PushCFunction(Native(func));
            m_state.RawSet(-3);
        }
    }

    /// <summary>
    /// A native callback that runs func inside a guard: an exception never crosses the native frames;
    /// the callback returns ErrorTag and the message instead, and Lua raises that as an error.
    /// </summary>
    KeraLua.LuaFunction Native(LuaCSFunction func)
    {
        KeraLua.LuaFunction native = L =>
        {
            try
            {
                return func(L);
            }
            catch (Exception e)
            {
                KeraLua.Lua s = State(L);
                s.SetTop(0);
                s.PushLightUserData(ErrorTag);
                PushString(s, e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message);
                return 2;
            }
        };
        m_callbacks.Add(native);
        return native;
    }

    /// <summary>
    /// Lua's classof_cs(object): the class table of the object's nearest wrapped type, or nil.
    /// </summary>
    int ClassOf(IntPtr L)
    {
        object o = GetLuaObject(L, 1);
        if (o == null || !PushClass(State(L), o.GetType()))
        {
            State(L).PushNil();
        }
        return 1;
    }

    bool PushClass(KeraLua.Lua s, Type t)
    {
        for (; t != null; t = t.BaseType)
        {
            int reference;
            if (m_classes.TryGetValue(t, out reference))
            {
                s.RawGetInteger(KeraLua.LuaRegistry.Index, reference);
                return true;
            }
        }
        return false;
    }

    void PushKernel(KeraLua.Lua s, string name)
    {
        s.RawGetInteger(KeraLua.LuaRegistry.Index, m_kernel);
        PushString(s, name);
        s.RawGet(-2);
        s.Remove(-2);
    }

    /// <summary>
    /// Pushes the function at a dotted path (the traceback handler is on top); false, with nothing
    /// pushed, when there is none.
    /// </summary>
    bool PushPath(string path)
    {
        int handler = m_state.GetTop();
        PushKernel(m_state, "getpath");
        PushString(m_state, path);
        if (m_state.PCall(1, 1, handler) == KeraLua.LuaStatus.OK && m_state.Type(-1) == KeraLua.LuaType.Function)
        {
            return true;
        }
        m_state.SetTop(handler);
        return false;
    }

    /// <summary>
    /// Pushes the traceback handler and the referenced function; returns the handler's index. A function
    /// of a closed state throws instead of touching freed memory.
    /// </summary>
    internal int PushFunction(int reference)
    {
        if (m_lua == null)
        {
            throw new InvalidOperationException("the Lua state is closed");
        }
        PushKernel(m_state, "traceback");
        int handler = m_state.GetTop();
        m_state.RawGetInteger(KeraLua.LuaRegistry.Index, reference);
        return handler;
    }

    /// <summary>
    /// Calls the function above the handler with the nargs values above it; a Lua error resets the
    /// stack below the handler and is thrown.
    /// </summary>
    internal void PCall(int handler, int nargs)
    {
        Check(m_state.PCall(nargs, -1, handler), handler - 1);
    }

    internal object[] PCallResults(int handler, int nargs)
    {
        PCall(handler, nargs);
        object[] results = new object[m_state.GetTop() - handler];
        for (int i = 0; i < results.Length; i++)
        {
            results[i] = GetVarObject(m_state.Handle, handler + 1 + i);
        }
        m_state.SetTop(handler - 1);
        return results;
    }

    void Check(KeraLua.LuaStatus status, int top)
    {
        if (status != KeraLua.LuaStatus.OK)
        {
            string message = ToText(m_state, -1);
            m_state.SetTop(top);
            throw new LuaScriptException(message, "");
        }
    }

    /// <summary>
    /// The state of handle L. Every callback runs on the main state (the Lua layer starts no coroutines).
    /// </summary>
    internal static KeraLua.Lua State(IntPtr L)
    {
        return m_states[L].m_state;
    }

    static LuaScriptMgr Of(IntPtr L)
    {
        return m_states[L];
    }

    static void PushString(KeraLua.Lua s, string str)
    {
        if (str == null)
        {
            s.PushNil();
        }
        else
        {
            s.PushBuffer(Encoding.UTF8.GetBytes(str));
        }
    }

    /// <summary>
    /// A string or number at index as text (UTF-8); null for other values.
    /// </summary>
    static string ToText(KeraLua.Lua s, int index)
    {
        s.PushCopy(index);
        byte[] bytes = s.ToBuffer(-1, false);
        s.Pop(1);
        return bytes == null ? null : Encoding.UTF8.GetString(bytes);
    }

    static int ArgError(IntPtr L, int stackPos, string expected)
    {
        KeraLua.Lua s = State(L);
        return LuaDLL.luaL_error(L, string.Format("argument {0}: {1} expected, got {2}", stackPos, expected, s.TypeName(s.Type(stackPos))));
    }

    public static void Push(IntPtr L, string str)
    {
        PushString(State(L), str);
    }

    public static void Push(IntPtr L, bool b)
    {
        State(L).PushBoolean(b);
    }

    /// <summary>
    /// Every integer type (and char) arrives here and becomes a Lua integer.
    /// </summary>
    public static void Push(IntPtr L, long n)
    {
        State(L).PushInteger(n);
    }

    public static void Push(IntPtr L, double d)
    {
        State(L).PushNumber(d);
    }

    /// <summary>
    /// Needed beside Push(object): otherwise Object's implicit bool would pick Push(bool).
    /// </summary>
    public static void Push(IntPtr L, UnityEngine.Object obj)
    {
        PushVarObject(L, obj);
    }

    public static void Push(IntPtr L, object o)
    {
        PushVarObject(L, o);
    }

    public static void PushObject(IntPtr L, object o)
    {
        PushVarObject(L, o);
    }

    public static void PushValue(IntPtr L, object o)
    {
        PushVarObject(L, o);
    }

    public static void PushArray(IntPtr L, Array array)
    {
        PushVarObject(L, array);
    }

    /// <summary>
    /// Pushes any value: null (or a destroyed engine object) as nil, strings, booleans and numbers as
    /// Lua values, a LuaFunction/LuaTable as itself, a LuaStringBuffer as a string of its bytes, and
    /// any other object (arrays, enums, structs, types) as NLua userdata.
    /// </summary>
    public static void PushVarObject(IntPtr L, object o)
    {
        KeraLua.Lua s = State(L);
        if (o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null))
        {
            s.PushNil();
        }
        else if (o is string)
        {
            PushString(s, (string)o);
        }
        else if (o is bool)
        {
            s.PushBoolean((bool)o);
        }
        else if (o is float || o is double || o is decimal)
        {
            s.PushNumber(Convert.ToDouble(o));
        }
        else if (o.GetType().IsPrimitive)
        {
            s.PushInteger(Convert.ToInt64(o));
        }
        else if (o is LuaBase)
        {
            s.RawGetInteger(KeraLua.LuaRegistry.Index, ((LuaBase)o).m_ref);
        }
        else if (o is LuaStringBuffer)
        {
            s.PushBuffer(((LuaStringBuffer)o).buffer);
        }
        else
        {
            Of(L).m_lua.Push(o);
        }
    }

    /// <summary>
    /// The C# object of the userdata at stackPos; null for any other value.
    /// </summary>
    public static object GetLuaObject(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (s.Type(stackPos) != KeraLua.LuaType.UserData)
        {
            return null;
        }
        s.PushCopy(stackPos);
        object o = Of(L).m_lua.Pop();
        return o is NLua.LuaBase ? null : o;
    }

    /// <summary>
    /// Any value as C#: nil as null, an integer as long, a float as double, strings, booleans, tables as
    /// LuaTable, functions as LuaFunction, userdata as its object.
    /// </summary>
    public static object GetVarObject(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        switch (s.Type(stackPos))
        {
            case KeraLua.LuaType.Number:
                return s.IsInteger(stackPos) ? (object)s.ToInteger(stackPos) : s.ToNumber(stackPos);
            case KeraLua.LuaType.String:
                return ToText(s, stackPos);
            case KeraLua.LuaType.Boolean:
                return s.ToBoolean(stackPos);
            case KeraLua.LuaType.Table:
                return GetLuaTable(L, stackPos);
            case KeraLua.LuaType.Function:
                return GetLuaFunction(L, stackPos);
            default:
                return GetLuaObject(L, stackPos);
        }
    }

    /// <summary>
    /// Arguments stackPos .. stackPos+count-1 as GetVarObject reads them.
    /// </summary>
    public static object[] GetParamsObject(IntPtr L, int stackPos, int count)
    {
        object[] args = new object[Math.Max(count, 0)];
        for (int i = 0; i < args.Length; i++)
        {
            args[i] = GetVarObject(L, stackPos + i);
        }
        return args;
    }

    /// <summary>
    /// The object of the userdata at stackPos if it is a type; null for nil; any other value raises an
    /// argument error.
    /// </summary>
    public static object GetNetObject(IntPtr L, int stackPos, Type type)
    {
        if (State(L).IsNoneOrNil(stackPos))
        {
            return null;
        }
        object o = GetLuaObject(L, stackPos);
        if (o == null || !type.IsInstanceOfType(o))
        {
            ArgError(L, stackPos, type.Name);
        }
        return o;
    }

    public static UnityEngine.Object GetUnityObject(IntPtr L, int stackPos, Type type)
    {
        return (UnityEngine.Object)GetNetObject(L, stackPos, type);
    }

    /// <summary>
    /// The object a method is called on (self); anything else raises an argument error naming the type.
    /// </summary>
    public static object GetNetObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetLuaObject(L, stackPos);
        if (o == null)
        {
            ArgError(L, stackPos, type);
        }
        return o;
    }

    /// <summary>
    /// As GetNetObjectSelf; a destroyed engine object also raises the error.
    /// </summary>
    public static object GetUnityObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetNetObjectSelf(L, stackPos, type);
        if (o is UnityEngine.Object && (UnityEngine.Object)o == null)
        {
            LuaDLL.luaL_error(L, string.Format("argument {0}: the {1} has been destroyed", stackPos, type));
        }
        return o;
    }

    public static double GetNumber(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (!s.IsNumber(stackPos))
        {
            ArgError(L, stackPos, "number");
        }
        return s.ToNumber(stackPos);
    }

    /// <summary>
    /// A boolean; nil reads as false.
    /// </summary>
    public static bool GetBoolean(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (!s.IsBoolean(stackPos) && !s.IsNoneOrNil(stackPos))
        {
            ArgError(L, stackPos, "boolean");
        }
        return s.ToBoolean(stackPos);
    }

    /// <summary>
    /// A string or a number as text; null for nil.
    /// </summary>
    public static string GetString(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (!s.IsStringOrNumber(stackPos) && !s.IsNoneOrNil(stackPos))
        {
            ArgError(L, stackPos, "string");
        }
        return ToText(s, stackPos);
    }

    /// <summary>
    /// As GetString, and also a boolean as "true"/"false" and userdata as its object's ToString().
    /// </summary>
    public static string GetLuaString(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (s.IsBoolean(stackPos))
        {
            return s.ToBoolean(stackPos) ? "true" : "false";
        }
        if (s.Type(stackPos) == KeraLua.LuaType.UserData)
        {
            return GetNetObjectSelf(L, stackPos, "string").ToString();
        }
        return GetString(L, stackPos);
    }

    public static LuaStringBuffer GetStringBuffer(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (s.Type(stackPos) == KeraLua.LuaType.String)
        {
            return new LuaStringBuffer(s.ToBuffer(stackPos, false));
        }
        return (LuaStringBuffer)GetNetObject(L, stackPos, typeof(LuaStringBuffer));
    }

    /// <summary>
    /// The function at stackPos, held by reference; null for nil.
    /// </summary>
    public static LuaFunction GetLuaFunction(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (s.IsNoneOrNil(stackPos))
        {
            return null;
        }
        if (s.Type(stackPos) != KeraLua.LuaType.Function)
        {
            ArgError(L, stackPos, "function");
        }
        s.PushCopy(stackPos);
        return new LuaFunction(Of(L), s.Ref(KeraLua.LuaRegistry.Index));
    }

    public static LuaTable GetLuaTable(IntPtr L, int stackPos)
    {
        KeraLua.Lua s = State(L);
        if (s.IsNoneOrNil(stackPos))
        {
            return null;
        }
        if (s.Type(stackPos) != KeraLua.LuaType.Table)
        {
            ArgError(L, stackPos, "table");
        }
        s.PushCopy(stackPos);
        return new LuaTable(Of(L), s.Ref(KeraLua.LuaRegistry.Index));
    }

    /// <summary>
    /// A Lua array of numbers (elements 1..n), each converted to T; an array object is taken as it is.
    /// </summary>
    public static T[] GetArrayNumber<T>(IntPtr L, int stackPos)
    {
        return GetArray<T>(L, stackPos, s => (T)Convert.ChangeType(s.ToNumber(-1), typeof(T)));
    }

    public static string[] GetArrayString(IntPtr L, int stackPos)
    {
        return GetArray<string>(L, stackPos, s => ToText(s, -1));
    }

    public static T[] GetArrayObject<T>(IntPtr L, int stackPos)
    {
        return GetArray<T>(L, stackPos, s => (T)GetVarObject(L, s.GetTop()));
    }

    static T[] GetArray<T>(IntPtr L, int stackPos, Func<KeraLua.Lua, T> element)
    {
        KeraLua.Lua s = State(L);
        if (s.Type(stackPos) != KeraLua.LuaType.Table)
        {
            return (T[])GetNetObject(L, stackPos, typeof(T[]));
        }
        T[] array = new T[s.RawLen(stackPos)];
        for (int i = 0; i < array.Length; i++)
        {
            s.RawGetInteger(stackPos, i + 1);
            array[i] = element(s);
            s.Pop(1);
        }
        return array;
    }

    public static Vector2 GetVector2(IntPtr L, int stackPos)
    {
        return (Vector2)GetNetObject(L, stackPos, typeof(Vector2));
    }

    public static Vector3 GetVector3(IntPtr L, int stackPos)
    {
        return (Vector3)GetNetObject(L, stackPos, typeof(Vector3));
    }

    /// <summary>
    /// Raises an error unless the stack holds exactly count values.
    /// </summary>
    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = State(L).GetTop();
        if (n != count)
        {
            LuaDLL.luaL_error(L, string.Format("{0} arguments given where the method takes {1}", n, count));
        }
    }

    /// <summary>
    /// Whether the values from stackPos on fit the types (an overload test): nil fits a reference type, a
    /// number any primitive type, a table LuaTable or an array, a function LuaFunction or a delegate,
    /// userdata a type its object is an instance of, anything object.
    /// </summary>
    public static bool CheckTypes(IntPtr L, int stackPos, params Type[] types)
    {
        KeraLua.Lua s = State(L);
        for (int i = 0; i < types.Length; i++)
        {
            Type t = types[i];
            int pos = stackPos + i;
            bool fits;
            switch (s.Type(pos))
            {
                case KeraLua.LuaType.None:
                case KeraLua.LuaType.Nil:
                    fits = !t.IsValueType;
                    break;
                case KeraLua.LuaType.Number:
                    fits = t.IsPrimitive;
                    break;
                case KeraLua.LuaType.String:
                    fits = t == typeof(string);
                    break;
                case KeraLua.LuaType.Boolean:
                    fits = t == typeof(bool);
                    break;
                case KeraLua.LuaType.Table:
                    fits = t == typeof(LuaTable) || t.IsArray;
                    break;
                case KeraLua.LuaType.Function:
                    fits = t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                    break;
                default:
                    fits = t.IsInstanceOfType(GetLuaObject(L, pos));
                    break;
            }
            if (!fits && t != typeof(object))
            {
                return false;
            }
        }
        return true;
    }
}
