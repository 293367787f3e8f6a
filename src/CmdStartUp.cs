/*
 * Runs once at startup. It maps DISPATCH_MESSAGE to CmdSocketDispatch, then registers each
 * framework manager on the GameFacade singleton under a string key.
 */
using Framework;
using Framework.Utils;
using Framework.Core;
using Framework.Manager;
using Framework.Interfaces;

using UnityEngine;

public class CmdStartUp : SimpleCommand
{
    public override void Execute(INotification message)
    {
        // Managers are found later by these keys, so the spelling matters: TimerManager is stored
        // as "TimeManager".
        Singleton<GameFacade>.Instance.RegisterCommand(NotifyName.DISPATCH_MESSAGE, typeof(CmdSocketDispatch));

        //添加管理器
        Singleton<GameFacade>.Instance.AddManager("LuaScriptMgr", new LuaScriptMgr());
        Singleton<GameFacade>.Instance.AddManager<PanelManager>("PanelManager");
        Singleton<GameFacade>.Instance.AddManager<MusicManager>("MusicManager");
        Singleton<GameFacade>.Instance.AddManager<TimerManager>("TimeManager");
        Singleton<GameFacade>.Instance.AddManager<NetworkManager>("NetworkManager");
        Singleton<GameFacade>.Instance.AddManager<ThreadManager>("ThreadManager");
        Singleton<GameFacade>.Instance.AddManager<DataManager>("DataManager");
        Singleton<GameFacade>.Instance.AddManager<GameManager>("GameManager");
        Singleton<GameFacade>.Instance.AddManager<ResourceManager>("ResourceManager");

        Util.Log("Framework StartUp-------->>>>>");
    }

}
