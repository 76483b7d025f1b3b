/*
 * Extension methods that convert decimals to integers for storage by multiplying by
 * GlobalSetting.DateScale, and convert back by dividing by it.
 */
namespace CallaLio.Client.ViewModels.Common
{
    using System;
    using CallaLio.Client.Commons;
    using CallaLio.Client.Commons.Settings;

    /// <summary>
    /// 数据库仅可以存储整型的数值，Decimal之间可以通过这个类相互转换
    /// </summary>
    public static class DbDecimalConverter
    {
        public static int ToDbData(this decimal value)
        {
            decimal dbData = value * GlobalSetting.DateScale;
            // Math.Round with no mode rounds midpoints to even before the cast to int.
            return (int)(Math.Round(dbData, 0));
        }

        public static decimal ToDecimalData(this Int64 value)
        {
            decimal decimalData = (decimal)value / GlobalSetting.DateScale;
            // The result is rounded to two decimal places whatever the scale.
            return Math.Round(decimalData, 2);
        }

        public static decimal ToDecimalData(this int value)
        {
            return ToDecimalData((Int64)value);
        }
    }
}
