// Part of the DASH provider stand-in: when a scheduled task runs next.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ConsoleHost
{
    public static class Scheduler
    {
        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Sets an enabled task's NextRunTime (Unix seconds) to its next occurrence after now, or
        /// marks it expired (Status 2, NextRunTime "") when none is left before its end.
        /// </summary>
        public static void Update(JObject task, DateTime now)
        {
            if ((int)task["Status"] != 1)
            {
                return;
            }
            DateTime end = DateTime.Parse((string)task["EndDateTime"]);
            DateTime next = Occurrences(task).SkipWhile(o => o <= now).FirstOrDefault();
            if (next == default(DateTime) || next > end)
            {
                task["Status"] = 2;
                task["NextRunTime"] = "";
            }
            else
            {
                task["NextRunTime"] = ((long)(next.ToUniversalTime() - epoch).TotalSeconds).ToString();
            }
        }

        /// <summary>
        /// The task's run times from its start on, in order (Occurance 0 once, 1 weekly, 2 monthly,
        /// 3 custom), up to a bound of ten years.
        /// </summary>
        private static IEnumerable<DateTime> Occurrences(JObject task)
        {
            DateTime start = DateTime.Parse((string)task["StartDateTime"]);
            DateTime limit = start.AddYears(10);
            switch ((int)task["Occurance"])
            {
                case 0:
                    yield return start;
                    break;
                case 1:
                    List<int> days = task["WeekDays"].Select(d => (int)d).ToList();
                    for (DateTime week = start.Date.AddDays(-(int)start.DayOfWeek); week < limit; week = week.AddDays(7 * Math.Max(1, (int)task["WeeklyRecur"])))
                    {
                        foreach (int day in days.OrderBy(d => d))
                        {
                            DateTime run = week.AddDays(day) + start.TimeOfDay;
                            if (run >= start)
                            {
                                yield return run;
                            }
                        }
                    }
                    break;
                case 2:
                    for (DateTime month = new DateTime(start.Year, start.Month, 1); month < limit; month = month.AddMonths(Math.Max(1, (int)task["MonthlyRecur"])))
                    {
                        DateTime run = DayInMonth(task, month) + start.TimeOfDay;
                        if (run >= start)
                        {
                            yield return run;
                        }
                    }
                    break;
                default:
                    TimeSpan every = TimeSpan.FromDays((int)task["CustomDays"]) + TimeSpan.FromHours((int)task["CustomHours"]);
                    for (DateTime run = start; run < limit && every > TimeSpan.Zero; run += every)
                    {
                        yield return run;
                    }
                    break;
            }
        }

        /// <summary>Day N (MonthDate), the last day (MonthDate -1) or the Nth weekday of the month.</summary>
        private static DateTime DayInMonth(JObject task, DateTime month)
        {
            int last = DateTime.DaysInMonth(month.Year, month.Month);
            int date = (int)task["MonthDate"];
            if (date != 0)
            {
                return month.AddDays((date == -1 ? last : Math.Min(date, last)) - 1);
            }
            int weekDay = (int)task["MonthlyWeekDay"];
            DateTime first = month.AddDays((weekDay - (int)month.DayOfWeek + 7) % 7);
            DateTime nth = first.AddDays(7 * ((int)task["MonthlyWeekNum"] - 1));
            return nth.Month == month.Month ? nth : nth.AddDays(-7);
        }
    }
}
