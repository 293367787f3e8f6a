/*
=========================================================================
  模块说明 :   静态数据管理器, 提供静态表统一访问接口
 =========================================================================
*/

using UnityEngine;
using System;
using Framework.Manager;
using Framework;
using Framework.Utils;


namespace FendaFen
{
    public class ConfigManager
    {
        private static ConfigManager m_cInstance = null;


        public ConfigManager() { }

        //获取单例
        static public ConfigManager GetInstance()
        {
            // The instance is created lazily on the first request, and every later call returns
            // that same instance.
            if (m_cInstance == null)
                m_cInstance = new ConfigManager();

            return m_cInstance;
        }

        /// <summary>
        /// 获取配置文本数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetResString(Int32 key)
        {
            // The key's digits are the fallback text: key 1001 with no matching SystemItem returns
            // "1001".
            string valueStr = key.ToString();
            // Finds the SystemItem whose ID field equals key in the data manager's system item
            // list.
            SystemItem t_xItem = ObjetExtensions.FindItem<SystemItem>(LuaHelper.GetDataManager().mSystemItemList, (object)key, "ID");
            if (t_xItem != null)
            {
                valueStr = t_xItem.Txt;
            }
            return valueStr;
        }

        public static string String(int key)
        {
            return ConfigManager.GetInstance().GetResString(key);
        }

        public static string String(int key, params object[] args)
        {
            // The looked-up text is the format string, so its {0}, {1} placeholders take args in
            // order. A fallback key string has no placeholders, so args are ignored.
            return string.Format(ConfigManager.String(key), args);
        }



    }
}
