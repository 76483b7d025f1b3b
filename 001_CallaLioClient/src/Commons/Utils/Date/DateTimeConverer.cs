/*
 * Extension methods that convert between DateTime, date strings and Unix-second integers, all in
 * local time. DateTimeToZero and DateTimeToMidnight format the date, append a fixed time, reparse
 * the string and convert it to seconds. The result is the first or last second of that local day.
 */
using System;

namespace CallaLio.Client.Commons.Utils.Date
{
    public static class DateTimeConverer
    {
        public static string DateTimeToString(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd");
        }

        public static string DateTimeToLongString(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static DateTime? StringToDateTime(this string timeStr)
        {
            DateTime result;
            if (DateTime.TryParse(timeStr, out result))
            {
                return result;
            }
            return null;
        }

        public static DateTime UnixTimeStampToDateTime(this int unixTimeStamp)
        {
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Seconds are added to the epoch before ToLocalTime, and an Unspecified kind is
            // treated as UTC there, so the timestamp is read as UTC seconds.
            startTime = startTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return startTime;
        }


        public static int UnixTimeStampToDays(this int unixTimeStamp)
        {
            // Rounds to whole days with banker's rounding: 129600 seconds (1.5 days) gives 2, and
            // 216000 seconds (2.5 days) also gives 2.
            return (int)Math.Round(((double)unixTimeStamp) / (60 * 60 * 24), 0);
        }


        /// <summary>
        /// 系统时间是UTF+8，即北京时间比国际标准时间快了8小时
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static int DateTimeToUnixTimestamp(this DateTime dateTime)
        {
           // The epoch is shifted to local time first, so passing a local DateTime yields true
           // Unix seconds.
           return  (int)(dateTime - new DateTime(1970, 1, 1).ToLocalTime()).TotalSeconds;
        }

        public static int DateTimeToZero(this DateTime dateTime)
        {
            var tempString = DateTimeToString(dateTime);
            tempString = string.Format("{0} 00:00:00",tempString);
            // The reparse follows the current culture; if it fails, the method falls back to the
            // original moment rather than midnight.
            var currZeroDateTime = StringToDateTime(tempString);
            if (currZeroDateTime.HasValue)
            {
                return DateTimeToUnixTimestamp(currZeroDateTime.Value);
            }
            else
            {
                return DateTimeToUnixTimestamp(dateTime);
            }
             
        }

        public static int DateTimeToMidnight(this DateTime dateTime)
        {
            var tempString = DateTimeToString(dateTime);
            tempString = string.Format("{0} 23:59:59", tempString);
            var currMidnightDateTime = StringToDateTime(tempString);
            if (currMidnightDateTime.HasValue)
            {
                return DateTimeToUnixTimestamp(currMidnightDateTime.Value);
            }
            else
            {
                return DateTimeToUnixTimestamp(dateTime);
            }
        }
    }
}
