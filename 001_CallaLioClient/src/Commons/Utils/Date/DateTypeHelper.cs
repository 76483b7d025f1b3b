/*
 * Builds the month and common-interval choice lists, and turns a chosen DateType into a string or
 * a pair of Unix-second bounds. Month members are used by their numeric value as a month of the
 * current year. Members above December are named periods, each handled by its own branch.
 * GetStartEndTime relies on DateTimeConverer's DateTimeToZero and DateTimeToMidnight, so each
 * bound is the edge of a local-time day.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CallaLio.Client.Commons.Utils.Date
{
    public class DateTypeHelper
    {

        /// <summary>
        /// 获取传入时间对应的时间
        /// </summary>
        /// <param name="dateType">已有的时间类型</param>
        /// <returns></returns>
        public static string GetDate(DateType dateType)
        {
            var intParam = (int)dateType;
            // Month members return their numeric value as text; named periods return their member
            // name.
            if (intParam > (int)DateType.December)
            {
                return dateType.ToString();
            }
            return intParam.ToString();
        }

        /// <summary>
        /// The list holds twelve entries in calendar order, each pairing a Chinese month name with
        /// its DateType.
        /// </summary>
        public static ObservableCollection<DateTimeInterval> InitMonthes()
        {
            return new ObservableCollection<DateTimeInterval>{
               new DateTimeInterval(){Name="一月",Type=DateType.January},
               new DateTimeInterval(){Name="二月",Type=DateType.February},
               new DateTimeInterval(){Name="三月",Type=DateType.March},
               new DateTimeInterval(){Name="四月",Type=DateType.April},
               new DateTimeInterval(){Name="五月",Type=DateType.May},
               new DateTimeInterval(){Name="六月",Type=DateType.June},
               new DateTimeInterval(){Name="七月",Type=DateType.July},
               new DateTimeInterval(){Name="八月",Type=DateType.August},
               new DateTimeInterval(){Name="九月",Type=DateType.September},
               new DateTimeInterval(){Name="十月",Type=DateType.October},
               new DateTimeInterval(){Name="十一月",Type=DateType.November},
               new DateTimeInterval(){Name="十二月",Type=DateType.December}
            };
        }

        public static ObservableCollection<DateTimeInterval> InitCommonIntervals()
        {
            return new ObservableCollection<DateTimeInterval>{
                        new DateTimeInterval(){Name="今天",Type=DateType.Today}
                       ,new DateTimeInterval(){Name="昨天",Type=DateType.Yesterday}
                       ,new DateTimeInterval(){Name="上周",Type=DateType.LastWeek}
                    };
        }


        /// <summary>
        /// 获取相应的日期，返回，字段1开始时间、字段2结束时间
        /// </summary>
        /// <param name="dateType"></param>
        /// <returns></returns>
        public static List<int> GetStartEndTime(DateType dateType)
        {
            List<int> retList = new List<int>();
            var intDate = (int)dateType;
            // For months below December, the last day comes from subtracting the first of this
            // month from the first of the next. December takes its own branch because month 13
            // would throw.
            if (intDate < (int)DateType.December)
            {
                var firstDate = new DateTime(DateTime.Now.Year, intDate, 1);
                // E.g. February in a leap year: March 1 minus February 1 is 29 days, so endDate is
                // February 29.
                var totalDays = (new DateTime(DateTime.Now.Year, intDate + 1, 1) - firstDate).Days;
                var endDate = new DateTime(DateTime.Now.Year, intDate, totalDays);
                retList.Add(DateTimeConverer.DateTimeToZero(firstDate));
                retList.Add(DateTimeConverer.DateTimeToMidnight(endDate));
            }
            else if (intDate == (int)DateType.December)
            {
                retList.Add(DateTimeConverer.DateTimeToZero(new DateTime(DateTime.Now.Year, 12, 1)));
                retList.Add(DateTimeConverer.DateTimeToMidnight(new DateTime(DateTime.Now.Year, 12, 31)));
            }
            else if (intDate == (int)DateType.Today)
            {
                retList.Add(DateTimeConverer.DateTimeToZero(DateTime.Today));
                retList.Add(DateTimeConverer.DateTimeToMidnight(DateTime.Today));
            }
            else if (intDate == (int)DateType.Yesterday)
            {
                retList.Add(DateTimeConverer.DateTimeToZero(DateTime.Today - TimeSpan.FromDays(1)));
                retList.Add(DateTimeConverer.DateTimeToMidnight(DateTime.Today - TimeSpan.FromDays(1)));
            }
            else if (intDate == (int)DateType.LastWeek)
            {
                var week = DateTime.Today.DayOfWeek;
                var currWeek = (int)(week == DayOfWeek.Sunday ? 7 : (int)week); //默认星期天是0，设置成7
                // Last week runs Monday to Sunday. On a Wednesday (3), the start is today minus 9
                // days, the previous Monday, and the end is today minus 3 days, the previous
                // Sunday.
                retList.Add(DateTimeConverer.DateTimeToZero(DateTime.Today - TimeSpan.FromDays((currWeek + 6) * 1)));
                retList.Add(DateTimeConverer.DateTimeToMidnight(DateTime.Today - TimeSpan.FromDays((currWeek) * 1)));
            }
            // A DateType that matches no branch returns an empty list, so reading index 0 or 1
            // would throw.
            return retList;
        }
    }

    /// <summary>
    /// Pairs a display name with its DateType for the lists built above.
    /// </summary>
    public class DateTimeInterval
    {
        public string Name { get; set; }
        public DateType Type { get; set; }
    }

}
