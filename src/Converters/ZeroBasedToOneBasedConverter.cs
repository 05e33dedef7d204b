/*
 * Binding converter that shows a zero-based integer as one-based for one-way display, so 0 becomes
 * 1 and 4 becomes 5.
 */
using System;
using System.Windows.Data;

namespace TwoHundredSitups.Converters
{
    public class ZeroBasedToOneBasedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a boxed int, including null, fails the unboxing cast and is
            // returned unchanged.
            try
            {
                return (int)value + 1;
            }
            catch(Exception ex)
            {
                return (value);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
