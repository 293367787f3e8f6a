using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 对象扩展方法
/// </summary>
public static class ObjetExtensions
{
    /// <summary>
    /// 对象扩展方法，通过指定的字段值，返回一个List集合里面的对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list"></param>
    /// <param name="value">字段值</param>
    /// <param name="feild">字段名</param>
    /// <returns></returns>
    public static T FindItem<T>(this List<T> list, object value, string feild = "ID")
    {
        // Matches on a public instance field, not a property. Items without that field are
        // skipped, and null is returned (the default of T) when nothing matches.
        return list.Find(item =>
        {
            var property = item.GetType().GetField(feild, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
                return false;
            // value must not be null here, or Equals throws. Boxed numbers of different types,
            // such as int against long, never compare equal.
            return value.Equals(property.GetValue(item));
        });
    }
}
