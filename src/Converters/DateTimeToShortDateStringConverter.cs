/*
 * Formats a bound DateTime value as a short date string. It uses the current thread's culture, not
 * the binding's culture argument, and converting back always returns
 * DependencyProperty.UnsetValue.
 */
using System;
using System.Windows.Data;

namespace TwoHundredSitups.Converters
{
	public class DateTimeToShortDateStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return ((DateTime)value).ToShortDateString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return System.Windows.DependencyProperty.UnsetValue;
		}
	}
}
