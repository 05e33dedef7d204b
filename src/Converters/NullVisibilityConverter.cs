/*
 * Converts a bound value to Collapsed when it is null and Visible otherwise; ConvertBack returns
 * UnsetValue, so two-way bindings write nothing back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Microsoft.Phone.Controls;

namespace TwoHundredSitups.Converters
{
    public class NullVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
