/*
 * DateType values 1 to 12 equal the month number, so a month can be cast directly. Values from 13
 * on are relative periods.
 */
namespace CallaLio.Client.Commons.Utils.Date
{
    /// <summary>
    /// 报表的时间段：一月到十二月为月份本身（1-12），其后是常用时间段
    /// </summary>
    public enum DateType
    {
        January = 1,
        February = 2,
        March = 3,
        April = 4,
        May = 5,
        June = 6,
        July = 7,
        August = 8,
        September = 9,
        October = 10,
        November = 11,
        December = 12,
        Today = 13,
        Yesterday = 14,
        LastWeek = 15
    }
}
