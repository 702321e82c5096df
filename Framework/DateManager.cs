/*
 * Converts a DateTime to Persian calendar parts joined by underscores, from year through
 * milliseconds.
 */
using System;
using System.Globalization;

namespace Framework
{
    public class DateManager
    {
        public static string getpersiondate(DateTime t)
        {
            PersianCalendar p = new PersianCalendar();
            // Parts are not zero-padded, so day 5 of month 7 of 1402 at 9:03:07.045 gives
            // 1402_7_5_9_3_7_45.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}",
                p.GetYear(t),
                p.GetMonth(t),
	            p.GetDayOfMonth(t),p.GetHour(t),p.GetMinute(t),p.GetSecond(t),p.GetMilliseconds(t));
        }
    }
}
