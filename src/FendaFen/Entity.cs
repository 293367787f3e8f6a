using UnityEngine;
using System.Collections.Generic;
using Framework;

namespace FendaFen
{
    public class _item
    {
        public string ID;
        public string count;
    }
    public class useitem
    {
        public string use1;
        public string surplus1;
        public string use2;
        public string surplus2;
        public string use3;
        public string surplus3;
    }
    public class _yanjia
    {
        public string ID;
        public string count;
    }
    public class _Grass
    {
        public string ID;
        public string LastHp;
    }
    public class equip
    {
        public equip()
        { }
        public string role1 = string.Empty;
        public string role2 = string.Empty;
        public string role3 = string.Empty;
        public string role4 = string.Empty;
    }
    public class content
    {
        /// <summary>
        /// 角色历史最高等级***(临时)
        /// </summary>
        public string levelhigh;
        /// <summary>
        /// 闯关类型***(临时)
        /// </summary>
        public string type;
        /// <summary>
        /// 关卡id
        /// </summary>
        public string levelid;
        /// <summary>
        ///关卡花费时间
        /// </summary>
        public string timeconsume;
        /// <summary>
        /// 消除步数
        /// </summary>
        public string step;
        /// <summary>
        /// 积分***(临时)
        /// </summary>
        public string score;
        /// <summary>
        ///关卡评级***(临时)
        /// </summary>
        public string star;
        /// <summary>
        /// 战斗结束时平台上BOSS的名字***(临时)
        /// </summary>
        public string boss;
        /// <summary>
        /// 进入战斗时角色名称
        /// </summary>
        public string role;
        /// <summary>
        /// 进入战斗时角色等级***(临时)
        /// </summary>
        public string rolelevel;
        /// <summary>
        /// 使用道具次数(key: itemid, value:value)
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> item = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// 使用技能次数（0：没有技能，1：有技能）
        /// </summary>
        public string skill_use = "0";
        /// <summary>
        /// 使用道具次数道具类型
        /// </summary>
		public useitem useitem = new useitem();
        /// <summary>
        /// 使用杂草次数(key: monsterid, value:value)
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> yanjia = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// 使用杂草清除障碍信息
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> grass = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// 拥有装备***(key: 位置id,value: equipid)
        /// </summary>
		public equip equip = new equip();
    }
    /// <summary>
    /// Play record payload; almost every field is a string, c_role_have excepted.
    /// </summary>
    public class data
    {
        /// <summary>
        /// 数据记录时间***（临时）
        /// </summary>
        public string logtime;
        /// <summary>
        ///  本次切换场景进入时间点
        /// </summary>
        public string starttime;
        /// <summary>
        /// 游戏服逻辑是告知客户端的server id
        /// </summary>
        public string sid;
        /// <summary>
        /// 用户在平台的账号
        /// </summary>
        public string uid;
        /// <summary>
        /// 用户名称，这由客户端sdk告知
        /// </summary>
        public string username;
        /// <summary>
        /// 角色数由客户端sdk告知
        /// </summary>
        public int c_role_have;
        /// <summary>
        /// Created with the record so callers can fill nested fields without null checks.
        /// </summary>
        public content content = new content();
    }
}
