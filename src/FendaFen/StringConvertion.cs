/*
 * Extension methods that parse a string, or each string in an array, with Convert.ToInt32. A null
 * string yields 0, and non-numeric or out-of-range text throws a FormatException or
 * OverflowException.
 */
using UnityEngine;
using System;
using Framework;

namespace FendaFen
{
    public static class StringConvertion
    {
        public static int ToInt(this string Str)
        {
            return System.Convert.ToInt32(Str);
        }

        /// <summary>
        /// TimePeriod uses this to turn split date and time parts into numbers.
        /// </summary>
        public static int[] ToInt(this string[] Strs)
        {
            int[] Ints = new int[Strs.Length];
            for (int Index = 0; Index < Strs.Length; Index++)
            {
                Ints[Index] = System.Convert.ToInt32(Strs[Index]);
            }
            return Ints;
        }
    }
}
