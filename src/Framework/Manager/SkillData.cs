/*
 * Plain data holders for level and battle settings: skill types and step counts, hero skill stats,
 * grid points, monster spawn groups with their point lists, game mode limits, chess counts and
 * sound entries. Their only behaviour lies in MouseDataModel.State, which wraps back to 1, and
 * ChessTypeData.bIsFull, which compares two counts.
 */
using System.Collections.Generic;
using UnityEngine;

using Framework.Utils;


namespace Framework.Manager
{
    //技能数据
    public class SkillTypeModel
    {
        public FendaFen.SkillType SkillType;//技能类型

        public int StepCount = 0;//可连击次数

        public int DataNum = 0;//技能数据
    }

    //英雄技能数据
    public class HeroSkillData
    {
        public int SkillCount;//技能个数
        public int SkillMainID;//技能ID
        public int RolePropertyACT;//类型
        public int RolePropertyShen;//人物攻击属性
        public int RolePropertyShengHF;//回复属性
        public int RolePropertyScored;//基础分数
    }
    //坐标
    public class Point
    {
        public int Point_x;
        public int Point_y;

        /// <summary>
        /// Leaves both coordinates at 0.
        /// </summary>
        public Point()
        {

        }
        public Point(int x,int y)
        {
            Point_x = x;
            Point_y = y;
        }
    }
    //出生点
    public class VecPointAng
    {
        public float AngTan = 0;
        public float Dex = 0;
    }

    public class MonsterPointID
    {//出生点ID，怪物ID，怪物数量，技能执行次数
        public int Monster;
        public int MonstSize;
        /// <summary>
        /// Created empty with each object, so it can be added to without a null check.
        /// </summary>
        public List<Point> ListPoint = new List<Point>();
    }//出生点ID，怪物ID，怪物数量，技能执行次数

    /// <summary>
    /// Inherits Monster, MonstSize and the point list, and adds its own settings.
    /// </summary>
    public class GrassDataModel : MonsterPointID
    {//出生点ID，怪物ID，怪物数量，技能执行次数
        public int Type;
        public int OnceCount;
        public int GasDataID;
    }

    public class MouseDataModel : MonsterPointID
    {//出生点ID，怪物ID，怪物数量，技能执行次数
        public int OnceCount;
        public int GasDataID;
        public int Probability;
        /// <summary>
        /// Starts at 1.
        /// </summary>
        private int state = 1;

        /// <summary>
        /// Setting 4 stores 1, so stepping by one cycles through 1, 2, 3, 1. Other values, such as
        /// 0 or 5, are kept as given.
        /// </summary>
        public int State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                if (state == 4)
                {
                    state = 1;
                }
            }
        }
    }
    public class YanJiaTimesDataModel : MonsterPointID
    {
        public int NeedTimes;
    }

    //模式
    public class GameMode
    {
        public FendaFen.LimiteType BattleType;//3种模式决定关卡模式类型  1步骤  2 限制时间 3 回合 
        public FendaFen.ClearanceType GameType;//通关条件类型
        public int NeedNum;//可以走的步数，或者限制时间
    }

    public class PosModeCount
    {
        public Point Point;
        public int Count;
    }

    //棋子生成的个数
    public class ChessTypeData
    {
        public FendaFen.GetTypeItem TypeItem = FendaFen.GetTypeItem.Up;
        public FendaFen.ChessType ChessType = FendaFen.ChessType.QTYPE_NONE;
        public FendaFen.NumType ChessTypeOrCount = FendaFen.NumType.taoguan;

        public int NeedCount = 0;
        public int HaveCount = 0;

        /// <summary>
        /// True once HaveCount reaches NeedCount. With both at their default 0 it is already true.
        /// </summary>
        public bool bIsFull
        {
            get
            {
                return HaveCount >= NeedCount;
            }
        }
    }

    /// <summary>
    /// 音频类
    /// </summary>
    public class SoundItem
    {
        public int ID = 0;
        /// <summary>
        /// 音频地址
        /// </summary>
        public string Sounds = string.Empty;
        /// <summary>
        /// ui名称
        /// </summary>
        public string UIName = string.Empty;
        /// <summary>
        /// 音频类型
        /// </summary>
        public int Type = 0;
    }

    public class ChessTypePre
    {
        public FendaFen.ChessType chesstype;
        public FendaFen.NumType numtype;
        public int Pre;
    }
}
