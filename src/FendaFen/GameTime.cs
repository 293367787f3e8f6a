/*
 * Local-clock helpers. IsBetween compares whole seconds since midnight against strict bounds: at
 * 08:00, second is 28800, so IsBetween(28800, 30000) is false.
 */
using System;

namespace FendaFen
{
    public class GameTime
    {
        public static DateTime Now { get { return DateTime.Now; } }
        public static DateTime Today { get { DateTime dt = Now; return new DateTime(dt.Year, dt.Month, dt.Day); } }

        public static bool IsBetween(int second_1, int second_2)
        {
            int second = (int)(Now - Today).TotalSeconds;
            return second > second_1 && second < second_2;
        }
    }
}
