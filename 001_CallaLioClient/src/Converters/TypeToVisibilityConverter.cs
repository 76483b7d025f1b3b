/*
 * Shows or hides an element by whether the bound value's text occurs inside the converter
 * parameter's text, with IsReverse flipping the result.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CallaLio.Client.Converters
{
    public class TypeToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Flips only the match outcome; a null value or parameter stays Collapsed either way.
        /// </summary>
        public bool IsReverse { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return Visibility.Collapsed;
            }
            else
            {
                if (!IsReverse)
                {
                    // Plain substring test: value "B" with parameter "A,B" is Visible, but "A"
                    // inside "AB" also matches, and an empty value matches any parameter.
                    return parameter.ToString().Contains(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    return parameter.ToString().Contains(value.ToString()) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
