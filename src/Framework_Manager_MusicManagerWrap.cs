/*
 * Exposes MusicManager to Lua scripts. Register publishes a table of method callbacks and a table
 * of field accessors under the name Framework.Manager.MusicManager. Each callback is a static Lua
 * C function: it reads its arguments from the Lua stack, with the MusicManager instance at index
 * 1, calls the matching C# member and returns how many values it pushed. Field accessors fetch the
 * instance through GetTarget, which raises a Lua error when it is missing, while method callbacks
 * use GetSelf, which first checks the argument count. Lua cannot construct an instance and must be
 * handed one from C#.
 */
using System;
using UnityEngine;
using LuaInterface;
using Framework.Manager;
using FendaFen;

public class Framework_Manager_MusicManagerWrap
{
    /// <summary>
    /// The name the class is registered under, which GetSelf also passes when it fetches self, so
    /// the two uses must stay identical.
    /// </summary>
    private const string TypeName = "Framework.Manager.MusicManager";

    /// <summary>
    /// Cached Type that GetClassType pushes.
    /// </summary>
    private static Type classType = typeof(MusicManager);

    public static void Register(IntPtr L)
    {
        // Each entry binds a Lua-visible name to one static callback below, so a C# method left
        // out of this table cannot be called from Lua. New and __eq supply the constructor slot
        // and the equality metamethod.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Initialize", Initialize),
            new LuaMethod("PlayLastBgm", PlayLastBgm),
            new LuaMethod("LoadMusic", LoadMusic),
            new LuaMethod("StopBGM", StopBGM),
            new LuaMethod("PlayBGM", PlayBGM),
            new LuaMethod("ActNowBGMusic", ActNowBGMusic),
            new LuaMethod("StateBgMusic", StateBgMusic),
            new LuaMethod("StateOtherMusic", StateOtherMusic),
            new LuaMethod("Play", Play),
            new LuaMethod("PlaySpare", PlaySpare),
            new LuaMethod("PlayBacksoundID", PlayBacksoundID),
            new LuaMethod("OverlapVideo", OverlapVideo),
            new LuaMethod("PowerChessVideo", PowerChessVideo),
            new LuaMethod("StoneVideo", StoneVideo),
            new LuaMethod("ComboVideo", ComboVideo),
            new LuaMethod("DesPowerChessBoom", DesPowerChessBoom),
            new LuaMethod("DesPowerChessR", DesPowerChessR),
            new LuaMethod("DesPowerChessC", DesPowerChessC),
            new LuaMethod("MonstBattle", MonstBattle),
            new LuaMethod("MouseBattle", MouseBattle),
            new LuaMethod("PaperMove", PaperMove),
            new LuaMethod("PaperCreat", PaperCreat),
            new LuaMethod("ChessGas", ChessGas),
            new LuaMethod("ChessEff", ChessEff),
            new LuaMethod("DesThird", DesThird),
            new LuaMethod("TimesYanjia", TimesYanjia),
            new LuaMethod("GanelBattleMon", GanelBattleMon),
            new LuaMethod("BattleGrass", BattleGrass),
            new LuaMethod("GrassDied", GrassDied),
            new LuaMethod("New", _CreateFramework_Manager_MusicManager),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Each entry pairs a getter with a setter. Properties such as EnableBGM are listed next to
        // the plain fields: writing a property from Lua runs its C# setter, while writing a plain
        // field only stores the value.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("m_bBGMEnable", get_m_bBGMEnable, set_m_bBGMEnable),
            new LuaField("m_bSoundEnable", get_m_bSoundEnable, set_m_bSoundEnable),
            new LuaField("m_cAudioListener", get_m_cAudioListener, set_m_cAudioListener),
            new LuaField("m_cAudioSource", get_m_cAudioSource, set_m_cAudioSource),
            new LuaField("m_cAudioSourceEffict", get_m_cAudioSourceEffict, set_m_cAudioSourceEffict),
            new LuaField("m_cAudioSourceEffictSpare", get_m_cAudioSourceEffictSpare, set_m_cAudioSourceEffictSpare),
            new LuaField("m_cAudioSourceEffictWall", get_m_cAudioSourceEffictWall, set_m_cAudioSourceEffictWall),
            new LuaField("m_cAudioSourceEffictGas", get_m_cAudioSourceEffictGas, set_m_cAudioSourceEffictGas),
            new LuaField("m_cAudioSourceEffictCASE", get_m_cAudioSourceEffictCASE, set_m_cAudioSourceEffictCASE),
            new LuaField("m_cAudioSourceEffictChessBomb", get_m_cAudioSourceEffictChessBomb, set_m_cAudioSourceEffictChessBomb),
            new LuaField("m_cAudioSourceEffictGeneralBox", get_m_cAudioSourceEffictGeneralBox, set_m_cAudioSourceEffictGeneralBox),
            new LuaField("m_cAudioSourceEffictStepBag", get_m_cAudioSourceEffictStepBag, set_m_cAudioSourceEffictStepBag),
            new LuaField("m_cAudioSourceEffictTimeBag", get_m_cAudioSourceEffictTimeBag, set_m_cAudioSourceEffictTimeBag),
            new LuaField("m_cAudioSourcePowerChess", get_m_cAudioSourcePowerChess, set_m_cAudioSourcePowerChess),
            new LuaField("m_cAudioSourceStone", get_m_cAudioSourceStone, set_m_cAudioSourceStone),
            new LuaField("m_cAudioSourceCombo", get_m_cAudioSourceCombo, set_m_cAudioSourceCombo),
            new LuaField("m_cAudioSourcePowerBoom", get_m_cAudioSourcePowerBoom, set_m_cAudioSourcePowerBoom),
            new LuaField("m_cAudioSourcePowerDesR", get_m_cAudioSourcePowerDesR, set_m_cAudioSourcePowerDesR),
            new LuaField("m_cAudioSourcePowerDesC", get_m_cAudioSourcePowerDesC, set_m_cAudioSourcePowerDesC),
            new LuaField("m_cAudioSourceMonstBattle", get_m_cAudioSourceMonstBattle, set_m_cAudioSourceMonstBattle),
            new LuaField("m_cAudioSourceMouseBattle", get_m_cAudioSourceMouseBattle, set_m_cAudioSourceMouseBattle),
            new LuaField("m_cAudioSourcePaperMove", get_m_cAudioSourcePaperMove, set_m_cAudioSourcePaperMove),
            new LuaField("m_cAudioSourcePaperCreat", get_m_cAudioSourcePaperCreat, set_m_cAudioSourcePaperCreat),
            new LuaField("m_cAudioSourceGas", get_m_cAudioSourceGas, set_m_cAudioSourceGas),
            new LuaField("m_cAudioSourceLock", get_m_cAudioSourceLock, set_m_cAudioSourceLock),
            new LuaField("m_cAudioSourceMouse", get_m_cAudioSourceMouse, set_m_cAudioSourceMouse),
            new LuaField("m_cAudioSourceDesThird", get_m_cAudioSourceDesThird, set_m_cAudioSourceDesThird),
            new LuaField("m_cAudioSourceTimesYanJ", get_m_cAudioSourceTimesYanJ, set_m_cAudioSourceTimesYanJ),
            new LuaField("m_cAudioSourceGanelBattleMon", get_m_cAudioSourceGanelBattleMon, set_m_cAudioSourceGanelBattleMon),
            new LuaField("m_cAudioSourceGrass", get_m_cAudioSourceGrass, set_m_cAudioSourceGrass),
            new LuaField("m_cAudioSourceGrassDied", get_m_cAudioSourceGrassDied, set_m_cAudioSourceGrassDied),
            new LuaField("m_fVloume", get_m_fVloume, set_m_fVloume),
            new LuaField("lastBgClip", get_lastBgClip, set_lastBgClip),
            new LuaField("FalseNowBgIDName", get_FalseNowBgIDName, set_FalseNowBgIDName),
            new LuaField("datetimeMonst", get_datetimeMonst, set_datetimeMonst),
            new LuaField("datetimeLastBang", get_datetimeLastBang, set_datetimeLastBang),
            new LuaField("EnableSoundEffect", get_EnableSoundEffect, set_EnableSoundEffect),
            new LuaField("StateMusic", get_StateMusic, set_StateMusic),
            new LuaField("EnableBGM", get_EnableBGM, set_EnableBGM),
        };

        LuaScriptMgr.RegisterLib(L, TypeName, typeof(MusicManager), regs, fields, typeof(Framework.Core.View));
    }

    //取得字段访问的目标对象, 为空时报告Lua错误
    private static MusicManager GetTarget(IntPtr L, string member)
    {
        // A field access puts the object at index 1 and the member name at index 2, which is why
        // the setters read the new value at index 3.
        MusicManager target = (MusicManager)LuaScriptMgr.GetLuaObject(L, 1);
        if (target == null)
        {
            // The message depends on what was indexed: a Lua table gets an unknown-member message,
            // and anything else gets a nil-index message naming the member.
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name " + member);
            else
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
        }
        return target;
    }

    //检查参数个数并取得方法调用的对象
    private static MusicManager GetSelf(IntPtr L, int argCount)
    {
        // argCount includes self, so a method with one Lua parameter passes 2 and LoadMusic, with
        // two, passes 3. A call with a different count is rejected before any C# member runs.
        LuaScriptMgr.CheckArgsCount(L, argCount);
        return (MusicManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, TypeName);
    }

    private static AudioSource GetAudioSource(IntPtr L)
    {
        // Every AudioSource setter reads its value through this helper, from index 3, the value
        // slot of a Lua field assignment.
        return (AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(AudioSource));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateFramework_Manager_MusicManager(IntPtr L)
    {
        // Lua code that calls New gets this error instead of an object.
        LuaDLL.luaL_error(L, "Framework.Manager.MusicManager class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // Pushes the Type object itself as the single return value.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_bBGMEnable(IntPtr L)
    {
        // Getters return 1 because each pushes exactly one value; setters push nothing and return
        // 0.
        LuaScriptMgr.Push(L, GetTarget(L, "m_bBGMEnable").m_bBGMEnable);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_bSoundEnable(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_bSoundEnable").m_bSoundEnable);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioListener(IntPtr L)
    {
        // Lua receives the component the field currently refers to, so calls made on it from Lua
        // act on that live component.
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioListener").m_cAudioListener);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSource(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSource").m_cAudioSource);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffict(IntPtr L)
    {
        // After Initialize, this and the other effect fields hold one component, so comparing any
        // two of them with == in Lua gives true through Lua_Eq.
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffict").m_cAudioSourceEffict);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictSpare(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictSpare").m_cAudioSourceEffictSpare);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictWall(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictWall").m_cAudioSourceEffictWall);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictGas(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictGas").m_cAudioSourceEffictGas);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictCASE(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictCASE").m_cAudioSourceEffictCASE);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictChessBomb(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictChessBomb").m_cAudioSourceEffictChessBomb);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictGeneralBox(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictGeneralBox").m_cAudioSourceEffictGeneralBox);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictStepBag(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictStepBag").m_cAudioSourceEffictStepBag);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceEffictTimeBag(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceEffictTimeBag").m_cAudioSourceEffictTimeBag);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourcePowerChess(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourcePowerChess").m_cAudioSourcePowerChess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceStone(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceStone").m_cAudioSourceStone);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceCombo(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceCombo").m_cAudioSourceCombo);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourcePowerBoom(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourcePowerBoom").m_cAudioSourcePowerBoom);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourcePowerDesR(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourcePowerDesR").m_cAudioSourcePowerDesR);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourcePowerDesC(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourcePowerDesC").m_cAudioSourcePowerDesC);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceMonstBattle(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceMonstBattle").m_cAudioSourceMonstBattle);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceMouseBattle(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceMouseBattle").m_cAudioSourceMouseBattle);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourcePaperMove(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourcePaperMove").m_cAudioSourcePaperMove);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourcePaperCreat(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourcePaperCreat").m_cAudioSourcePaperCreat);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceGas(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceGas").m_cAudioSourceGas);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceLock(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceLock").m_cAudioSourceLock);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceMouse(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceMouse").m_cAudioSourceMouse);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceDesThird(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceDesThird").m_cAudioSourceDesThird);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceTimesYanJ(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceTimesYanJ").m_cAudioSourceTimesYanJ);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceGanelBattleMon(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceGanelBattleMon").m_cAudioSourceGanelBattleMon);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceGrass(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceGrass").m_cAudioSourceGrass);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_cAudioSourceGrassDied(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "m_cAudioSourceGrassDied").m_cAudioSourceGrassDied);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_fVloume(IntPtr L)
    {
        // The float field reaches Lua as a number.
        LuaScriptMgr.Push(L, GetTarget(L, "m_fVloume").m_fVloume);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_lastBgClip(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "lastBgClip").lastBgClip);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_FalseNowBgIDName(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "FalseNowBgIDName").FalseNowBgIDName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_datetimeMonst(IntPtr L)
    {
        // The DateTime fields are pushed with PushValue, while references and primitives in this
        // file use Push.
        LuaScriptMgr.PushValue(L, GetTarget(L, "datetimeMonst").datetimeMonst);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_datetimeLastBang(IntPtr L)
    {
        LuaScriptMgr.PushValue(L, GetTarget(L, "datetimeLastBang").datetimeLastBang);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EnableSoundEffect(IntPtr L)
    {
        // Reads m_bSoundEnable through the property, so get_StateMusic and get_m_bSoundEnable
        // return the same value.
        LuaScriptMgr.Push(L, GetTarget(L, "EnableSoundEffect").EnableSoundEffect);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_StateMusic(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "StateMusic").StateMusic);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EnableBGM(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "EnableBGM").EnableBGM);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_bBGMEnable(IntPtr L)
    {
        // Writes the field only. Unlike set_EnableBGM, this neither plays nor stops the music
        // source.
        GetTarget(L, "m_bBGMEnable").m_bBGMEnable = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_bSoundEnable(IntPtr L)
    {
        // Changes the flag that every effect method checks first. EnableSoundEffect and StateMusic
        // write this same field.
        GetTarget(L, "m_bSoundEnable").m_bSoundEnable = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioListener(IntPtr L)
    {
        GetTarget(L, "m_cAudioListener").m_cAudioListener = (AudioListener)LuaScriptMgr.GetUnityObject(L, 3, typeof(AudioListener));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSource(IntPtr L)
    {
        // Replacing the music source from Lua sends PlayBGM, StopBGM, PlayLastBgm and later BGM
        // loads to the new component. The old one keeps playing until something stops it.
        GetTarget(L, "m_cAudioSource").m_cAudioSource = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffict(IntPtr L)
    {
        // StateOtherMusic uses only this field, so assigning a separate source here makes that
        // call act apart from the other effect fields.
        GetTarget(L, "m_cAudioSourceEffict").m_cAudioSourceEffict = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictSpare(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictSpare").m_cAudioSourceEffictSpare = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictWall(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictWall").m_cAudioSourceEffictWall = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictGas(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictGas").m_cAudioSourceEffictGas = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictCASE(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictCASE").m_cAudioSourceEffictCASE = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictChessBomb(IntPtr L)
    {
        // With its own source assigned here, OverlapVideo stops only that component before its
        // next bang sound.
        GetTarget(L, "m_cAudioSourceEffictChessBomb").m_cAudioSourceEffictChessBomb = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictGeneralBox(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictGeneralBox").m_cAudioSourceEffictGeneralBox = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictStepBag(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictStepBag").m_cAudioSourceEffictStepBag = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceEffictTimeBag(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceEffictTimeBag").m_cAudioSourceEffictTimeBag = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourcePowerChess(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourcePowerChess").m_cAudioSourcePowerChess = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceStone(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceStone").m_cAudioSourceStone = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceCombo(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceCombo").m_cAudioSourceCombo = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourcePowerBoom(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourcePowerBoom").m_cAudioSourcePowerBoom = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourcePowerDesR(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourcePowerDesR").m_cAudioSourcePowerDesR = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourcePowerDesC(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourcePowerDesC").m_cAudioSourcePowerDesC = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceMonstBattle(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceMonstBattle").m_cAudioSourceMonstBattle = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceMouseBattle(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceMouseBattle").m_cAudioSourceMouseBattle = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourcePaperMove(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourcePaperMove").m_cAudioSourcePaperMove = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourcePaperCreat(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourcePaperCreat").m_cAudioSourcePaperCreat = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceGas(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceGas").m_cAudioSourceGas = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceLock(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceLock").m_cAudioSourceLock = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceMouse(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceMouse").m_cAudioSourceMouse = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceDesThird(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceDesThird").m_cAudioSourceDesThird = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceTimesYanJ(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceTimesYanJ").m_cAudioSourceTimesYanJ = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceGanelBattleMon(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceGanelBattleMon").m_cAudioSourceGanelBattleMon = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceGrass(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceGrass").m_cAudioSourceGrass = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_cAudioSourceGrassDied(IntPtr L)
    {
        GetTarget(L, "m_cAudioSourceGrassDied").m_cAudioSourceGrassDied = GetAudioSource(L);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_fVloume(IntPtr L)
    {
        // Lua numbers arrive as double and are narrowed to float, so digits beyond float precision
        // are lost.
        GetTarget(L, "m_fVloume").m_fVloume = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_lastBgClip(IntPtr L)
    {
        // A clip set from Lua is what PlayLastBgm plays next, as long as BGM is enabled.
        GetTarget(L, "lastBgClip").lastBgClip = (AudioClip)LuaScriptMgr.GetUnityObject(L, 3, typeof(AudioClip));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_FalseNowBgIDName(IntPtr L)
    {
        // Writing a path other than the current background makes the next ActNowBGMusic load it
        // again. Writing a null string makes that call's Equals throw.
        GetTarget(L, "FalseNowBgIDName").FalseNowBgIDName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_datetimeMonst(IntPtr L)
    {
        // The value is unboxed directly to DateTime, so Lua must pass a wrapped DateTime. A recent
        // time holds back MonstBattle for the next 120 ms, and an old time lets its next call
        // play.
        GetTarget(L, "datetimeMonst").datetimeMonst = (DateTime)LuaScriptMgr.GetNetObject(L, 3, typeof(DateTime));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_datetimeLastBang(IntPtr L)
    {
        // Same unboxing as set_datetimeMonst. Here the time controls the 1200 ms window of
        // OverlapVideo.
        GetTarget(L, "datetimeLastBang").datetimeLastBang = (DateTime)LuaScriptMgr.GetNetObject(L, 3, typeof(DateTime));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_EnableSoundEffect(IntPtr L)
    {
        GetTarget(L, "EnableSoundEffect").EnableSoundEffect = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_StateMusic(IntPtr L)
    {
        GetTarget(L, "StateMusic").StateMusic = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_EnableBGM(IntPtr L)
    {
        // Goes through the property, so assigning true from Lua also calls PlayBGM and assigning
        // false calls StopBGM.
        GetTarget(L, "EnableBGM").EnableBGM = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Initialize(IntPtr L)
    {
        // Initialize uses Camera.main, so calling it from Lua before a main camera exists fails
        // inside the C# method.
        GetSelf(L, 1).Initialize();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayLastBgm(IntPtr L)
    {
        GetSelf(L, 1).PlayLastBgm();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadMusic(IntPtr L)
    {
        // The Lua call has the form self, type, path. The enum at index 2 is unboxed from a
        // wrapped object, and the path at index 3 is read as a Lua string.
        MusicManager self = GetSelf(L, 3);
        eAudioType type = (eAudioType)LuaScriptMgr.GetNetObject(L, 2, typeof(eAudioType));
        string path = LuaScriptMgr.GetLuaString(L, 3);
        self.LoadMusic(type, path);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StopBGM(IntPtr L)
    {
        GetSelf(L, 1).StopBGM();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayBGM(IntPtr L)
    {
        GetSelf(L, 1).PlayBGM();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ActNowBGMusic(IntPtr L)
    {
        // The C# side parses BackGroundID and calls Equals on FalseNowBgIDName, so both must be
        // valid before Lua calls this.
        GetSelf(L, 1).ActNowBGMusic();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StateBgMusic(IntPtr L)
    {
        // The boolean comes from index 2, directly after self, and is forwarded without touching
        // m_bBGMEnable.
        GetSelf(L, 2).StateBgMusic(LuaScriptMgr.GetBoolean(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StateOtherMusic(IntPtr L)
    {
        GetSelf(L, 2).StateOtherMusic(LuaScriptMgr.GetBoolean(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Play(IntPtr L)
    {
        // The int cast truncates toward zero: 1.9 arrives as 1 and plays the id 1 sound, and 2.5
        // arrives as 2.
        GetSelf(L, 2).Play((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlaySpare(IntPtr L)
    {
        GetSelf(L, 2).PlaySpare((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayBacksoundID(IntPtr L)
    {
        GetSelf(L, 2).PlayBacksoundID((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OverlapVideo(IntPtr L)
    {
        MusicManager self = GetSelf(L, 3);
        int id = (int)LuaScriptMgr.GetNumber(L, 2);
        // The chess type is read with GetNetObject and unboxed, in the same way as the eAudioType
        // in LoadMusic. The truncated id matters to OverlapVideo only when the type has no mapped
        // folder.
        ChessType chessType = (ChessType)LuaScriptMgr.GetNetObject(L, 3, typeof(ChessType));
        self.OverlapVideo(id, chessType);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PowerChessVideo(IntPtr L)
    {
        GetSelf(L, 2).PowerChessVideo((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StoneVideo(IntPtr L)
    {
        GetSelf(L, 2).StoneVideo((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ComboVideo(IntPtr L)
    {
        GetSelf(L, 2).ComboVideo((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DesPowerChessBoom(IntPtr L)
    {
        GetSelf(L, 2).DesPowerChessBoom((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DesPowerChessR(IntPtr L)
    {
        GetSelf(L, 2).DesPowerChessR((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DesPowerChessC(IntPtr L)
    {
        GetSelf(L, 2).DesPowerChessC((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int MonstBattle(IntPtr L)
    {
        // The number is forwarded, but MonstBattle drops calls within its 120 ms window, so rapid
        // calls from Lua can be silent.
        GetSelf(L, 2).MonstBattle((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int MouseBattle(IntPtr L)
    {
        GetSelf(L, 2).MouseBattle((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PaperMove(IntPtr L)
    {
        GetSelf(L, 2).PaperMove((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PaperCreat(IntPtr L)
    {
        GetSelf(L, 2).PaperCreat((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ChessGas(IntPtr L)
    {
        // ChessGas reads BagID[0] in C#, so calling it from Lua before BagID has that entry throws
        // there. ChessEff and TimesYanjia have the same need for their indexes.
        GetSelf(L, 2).ChessGas((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ChessEff(IntPtr L)
    {
        GetSelf(L, 2).ChessEff((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DesThird(IntPtr L)
    {
        GetSelf(L, 2).DesThird((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int TimesYanjia(IntPtr L)
    {
        GetSelf(L, 2).TimesYanjia((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GanelBattleMon(IntPtr L)
    {
        GetSelf(L, 2).GanelBattleMon((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BattleGrass(IntPtr L)
    {
        GetSelf(L, 2).BattleGrass((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GrassDied(IntPtr L)
    {
        GetSelf(L, 2).GrassDied((int)LuaScriptMgr.GetNumber(L, 2));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as cast yields null for anything that is not a Unity object, so two non-Unity values
        // compare equal.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Unity's == operator is used, so two references to the same object compare equal, and a
        // destroyed object compares equal to null.
        LuaScriptMgr.Push(L, left == right);
        return 1;
    }
}
