/*
 * Turns a bound value into Visible when its text form is non-empty and Collapsed otherwise;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CallaLio.Client.Converters
{
    public class LengthToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Example: the integer 0 becomes "0", length 1, so Visible; null or an empty string gives
        /// Collapsed.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)//如果内容不为空
            {
                //返回Visibility.Visible,如果内容长度大于0;否则返回Visibility.Collapsed，
                return value.ToString().Length > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
