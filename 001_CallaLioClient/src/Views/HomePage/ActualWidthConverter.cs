/*
 * Multi-binding converter that multiplies two double inputs, e.g. 400 and 0.25 give 100; any other
 * input yields 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CallaLio.Client.Views.HomePage
{
    public class ActualWidthConverter:IMultiValueConverter
    {
        public object Convert(object[] values

                              , Type targetType, object parameter, CultureInfo culture)
        {
            // Both values must be boxed doubles, so an int or an unset binding value fails this
            // check.
            if (values != null && values.Length == 2 && values[0] is double &&  values[1] is double )
            {
                return (double)values[0] * (double)values[1];
            }
            return 0;            
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
