/*
 * Holds a timer entry's tick count, stop and delete flags, target object and class name. The
 * constructor leaves Tick at 0 and IsStop false.
 */
using Framework.Utils;
using System;
using UnityEngine;

namespace Framework.Manager
{
    public class TimerInfo
    {
        public long Tick;
        public bool IsStop;
        public bool IsDelete;
        public UnityEngine.Object Target;    //类对象
        public string ClassName;   //调用方法的类名
        public TimerInfo(string className, UnityEngine.Object target)
        {
            ClassName = className;
            Target = target;
            IsDelete = false;
        }
    }
}
