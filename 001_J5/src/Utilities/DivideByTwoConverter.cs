/*
 * Xamarin.Forms binding converter that halves a double for display and doubles an int when
 * converting back.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace J5.Utilities
{
    class DivideByTwoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxes the value as double, so the source must be a double; 50.0 becomes 25.0.
            return (double)value/2.0;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value * 2;
        }
    }
}
