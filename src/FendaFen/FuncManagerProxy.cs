/*
 * Wraps string-based Util.CallMethod calls to the SceneManager and GuideCore targets behind typed
 * C# methods, so each target and method name is written in only one place.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using Framework;
using Framework.Utils;
namespace FendaFen
{
    /// <summary>
    /// 统一管理Framework.Util.CallMethod(xxxmanager,方法名,参数);统一便于全局替换
    /// </summary>
    public class FuncManagerProxy : Singleton<FuncManagerProxy>
    {
        public FuncManagerProxy()
        { }

        /// <summary>
        /// 场景管理器,切换场景所有返回同一个界面处理，所以默认放Banner面板处理
        /// </summary>
        /// <param name="Scene_id"></param>
        /// <param name="Type"></param>
        public void CallChangeScene(string Scene_id, int Type, bool flag)
        {
            // The target and method are matched by name at run time, so renaming ChangeSceneByName
            // on the other side is not caught by the compiler.
            Util.CallMethod("SceneManager", "ChangeSceneByName", Scene_id, Type, flag);
        }

        public void CallClosePanel(string Scene_id)
        {
            Util.CallMethod("SceneManager", "ClosePanelByName", Scene_id);
        }



        public void CallGuideCoreInitGuide()
        {
            Util.CallMethod("GuideCore", "InitGuide");
        }

        public void CallGuideCoreGotoNext()
        {
            Util.CallMethod("GuideCore", "GotoNext");
        }

        public void CallGuideCoreCloseGuideLayer()
        {
            Util.CallMethod("GuideCore", "CloseGuideLayer");
        }
    }
}
