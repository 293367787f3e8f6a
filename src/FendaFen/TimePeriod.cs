/*
 * Time window between a start and an end in local time, built from seconds, DateTimes or
 * dash-separated strings. Delta gives the time until start while the window is pending, until end
 * while it runs, and since end once it is over. The format properties turn Delta into text. Init
 * registers an instance in a static registry keyed first by type, then by code, stored in Data;
 * the static Get, Remove and Clear methods read that registry.
 */
using System;
using System.Collections.Generic;

namespace FendaFen
{
    public class TimePeriod
    {
        /// <summary>
        /// Each access reads the clock again, so Delta and the IsOver and IsSoon checks inside one
        /// call may see slightly different times.
        /// </summary>
        private DateTime Now { get { return DateTime.Now; } }
        private DateTime Today { get { return new DateTime(Now.Year, Now.Month, Now.Day); } }

        public DateTime mNow
        {
            get
            {
                return Now;
            }
        }

        //开始
        private DateTime Start;
        //结束
        private DateTime End;
        //时间间隔
        public TimeSpan Interval
        {
            get
            {
                return End - Start;
            }
        }
        //和当前时间差
        public TimeSpan Delta
        {
            get
            {
                // With Start 10:00 and End 10:30, Delta is 10 minutes at 09:50 (to the start), 20
                // minutes at 10:10 (to the end) and 10 minutes at 10:40 (since the end).
                if (IsOver) return Now - End;
                return IsSoon ? Start - Now : End - Now;
            }
        }

        public string DeltaFormat
        {
            get
            {
                TimeSpan span = Delta;
                // Shows only the largest nonzero unit; for example, 1 day and 5 hours shows just
                // the day count.
                if (span.Days > 0) return span.Days + (IsOver ? "xx" : "天");
                if (span.Hours > 0) return span.Hours + (IsOver ? "yy" : "小时");
                if (span.Minutes > 0) return span.Minutes + (IsOver ? "zz" : "分钟");
                return span.Seconds + (IsOver ? "zz" : "秒");
            }
        }
        public string DeltaString
        {
            get
            {
                if (IsOver) return "0:00";

                TimeSpan span = Delta;

                // Uses only the minutes field, so hours and days are dropped; 1 h 2 min 5 s shows
                // "2:05".
                return span.Minutes + ":" + span.Seconds.ToString("D2");
            }
        }

        public bool IsOver { get { return End < Now; } }
        public bool IsSoon { get { return Start > Now; } }

        public TimePeriod(int period)
        {
            Start = Now;
            End = Now.AddSeconds(period);
        }

        public TimePeriod(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
            // Only this constructor sets Increasetime, to the window's length in ticks.
            Increasetime = (end - start).Ticks;
        }

        public void AddTime(int period)
        {
            Start = Now;
            End = Now.AddSeconds(period);
        }
        public int GetInterval()
        {
            if (End > Start)
            {
                // Seconds is the 0–59 component, not the total; a 90-second window returns 30.
                return (End - Start).Seconds;
            }
             return 0;
        }

        public void AddTime(TimeSpan time)
        {

            Start = Now;
            // TimeSpanSecond ignores the days part, so a span of 1 day 2 hours counts as 7200
            // seconds.
            End = System.DateTime.Now.AddSeconds(TimeSpanSecond(time));
        }

        /// <summary>
        /// Extends from End while it is still ahead, otherwise from now. For example, an expired
        /// period given 60 ends one minute from now.
        /// </summary>
        public void AccAddTime(int period)
        {
            if (End <= Now)
            {
                End = Now;
            }
            End = End.AddSeconds(period);
        }
        public int TimeSpanSecond(TimeSpan time)
        {
            TimeSpan span = time;

            return span.Hours * 3600 + span.Minutes * 60 + span.Seconds;
        }

        /// <summary>
        /// Both values are seconds after today's midnight; for example, 3600 and 7200 give 01:00 to
        /// 02:00 today.
        /// </summary>
        public TimePeriod(int start, int end)
        {
            Start = Today.AddSeconds(start);
            End = Today.AddSeconds(end);
        }

        /// <summary>
        /// Expects six dash-separated numbers in year-month-day-hour-minute-second order. Fewer
        /// parts throw when indexed.
        /// </summary>
        public TimePeriod(string start)
        {
            Start = Now;
            int[] time_0 = start.Split('-').ToInt();
            End = new DateTime(time_0[0], time_0[1], time_0[2], time_0[3], time_0[4], time_0[5]);
        }

        public TimePeriod(string start, string end)
        {
            int[] time_0 = start.Split('-').ToInt();
            Start = new DateTime(time_0[0], time_0[1], time_0[2], time_0[3], time_0[4], time_0[5]);
            time_0 = end.Split('-').ToInt();
            End = new DateTime(time_0[0], time_0[1], time_0[2], time_0[3], time_0[4], time_0[5]);
        }

        /// <summary>
        /// Weekdays are numbered 1 for Monday to 7 for Sunday, with DayOfWeek's 0 mapped to 7. It
        /// takes the first listed day, in list order, that is not before today; on Wednesday (3)
        /// with "1,5" it picks Friday, two days ahead. Start and end are "h-m-s". If no day
        /// qualifies, Start and End keep their default values.
        /// </summary>
        public TimePeriod(string start, string end, string weekday)
        {
            int[] dws = weekday.Split(',').ToInt();
            int dw = (int)Now.DayOfWeek; if (dw == 0) dw = 7;
            foreach (int dw0 in dws)
            {
                if (dw0 < dw) continue;
                Start = Today.AddDays(dw0 - dw);
                End = Start;

                int[] time_0 = start.Split('-').ToInt();
                Start = Start.AddSeconds(time_0[0] * 3600 + time_0[1] * 60 + time_0[2]);
                time_0 = end.Split('-').ToInt();
                End = End.AddSeconds(time_0[0] * 3600 + time_0[1] * 60 + time_0[2]); break;
            }
        }

        public int Type;
        public long Increasetime;
        int Code;

        /// <summary>
        /// { Key: code, Value: Timer }
        /// </summary>
        static Dictionary<int, Data<TimePeriod>> Timers = new Dictionary<int, Data<TimePeriod>>();

        public void Init(int code, TIMER_CATEGORY category) { Init(code, (int)category); }
        public void Init(int code, int type)
        {
            Code = code;
            Type = type;

            // The type's table is created on first use. Registering the same code again replaces
            // the earlier instance.
            if (!Timers.ContainsKey(type)) Timers.Add(type, new Data<TimePeriod>());
            Timers[type][Code] = this;
        }
        public static void Clear(TIMER_CATEGORY category) { Clear((int)category); }
        public static void Clear(int type)
        {
            Timers.Remove(type);
        }
        public static void Remove(int code, TIMER_CATEGORY category) { Remove(code, (int)category); }
        public static void Remove(int code, int type)
        {
            if (Timers.ContainsKey(type))
                Timers[type].Entries.Remove(code);
        }
        public static TimePeriod Get(int code, TIMER_CATEGORY category) { return Get(code, (int)category); }
        public static TimePeriod Get(int code, int type)
        {
            if (!Timers.ContainsKey(type)) return null;
            // An unknown code returns null through Data's default value.
            return Timers[type][code];
        }
        public static Data<TimePeriod> Get(int type)
        {
            if (!Timers.ContainsKey(type)) return null;
            return Timers[type];
        }

        public static DateTime Convert(int timestamp)
        {
            // Treats the Unix epoch as UTC, converts it to the local zone, and then adds the
            // timestamp in seconds.
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(timestamp);
        }
    }
}
