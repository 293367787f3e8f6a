using System.Collections.Generic;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;


namespace FendaFen
{

    /// <summary>
    /// 怪物处理对象
    /// </summary>
    public class MonstBattleData
    {
        /// <summary>
        /// Used as the key when a health-bar tap records which monster the hero skill was cast on.
        /// </summary>
        public MonsterPointID MonsterPointID = new MonsterPointID();    // 怪物编号
        public int BattleMin;                                                    // 最小连通格子
        public int BattleMax;                                                    // 最大连通格子

        public int LastMonstHP;                                                    // 战斗前怪物血量
        /// <summary>
        /// RedMonstHp subtracts from this, and DeadMonst tests it against zero. MonsterHPCount is
        /// the total shown in the info screen.
        /// </summary>
        public int MonsterHP;                                                    // 怪物主动掉血
        public int MonsterHPCount;                                                // 怪物血量
        public GameObject MonstObj;                                                // 怪物
        public MonstHp MonstHpObj;                                                // 怪物血量控制
        public List<SMonsterSkillItem> listSkill = new List<SMonsterSkillItem>();                    // 怪物技能列表
        public Dictionary<string, GameObject> m_dicObjs = new Dictionary<string, GameObject>();    // 怪物附属物体
        public List<CMonsterAI> m_listMonsterAI = new List<CMonsterAI>();    // 怪物AI列表

        public bool bIsAgain;            // 是否只影执行一遍

        public BaseMonsterItem monsterItem;    // 怪物配置

        public int m_nMonsterWuxingdunRoundNum;    // BOSS的五行盾值
        public int m_nRoleRoundNum;    // 战斗回合数 （角色开始计数  怪回减）

        /// <summary>
        /// 记录怪物的血量 （掉血的计数）
        /// </summary>
        /// <param name="num"></param>
        public void RedMonstHp(int num)
        {
            // 怪物血量--
            this.MonsterHP -= num;
            // 统计打怪伤血
            Singleton<StatisticalChessData>.Instance.AddMonstHp(num);
        }

        /// <summary>
        /// 怪物死活
        /// </summary>
        public bool DeadMonst()
        {
            // Zero or below counts as dead, so a hit that overshoots the remaining health
            // still marks the monster as dead.
            if (MonsterHP <= 0)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// 怪物技能项
    /// </summary>
    public class SMonsterSkillItem
    {
        public int FrontSkillId;
        public int SkillGroupId;
        public int SkillGroupCD;
        public int AIGroupId;
        public int statue;
    }

    /// <summary>
    /// 怪物AI
    /// </summary>
    public class CMonsterAI
    {
        public int BossAIId;
        public int isTrigger;
    }
}
