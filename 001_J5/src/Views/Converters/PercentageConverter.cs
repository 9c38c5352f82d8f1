/*
 * Binding converter that takes a percentage of a number: the bound value times the parameter over
 * 100, and the reverse on the way back.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace J5.Views.Converters
{
    public class PercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is parsed in the invariant culture. Example: value 200 with parameter
            // "25" gives 50, and ConvertBack turns 50 back into 200.
            return System.Convert.ToDouble(value) * System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture) / 100.0;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value) * 100.0 / System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }
    }
}
