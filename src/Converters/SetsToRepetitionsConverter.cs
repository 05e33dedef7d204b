/*
 * Binding converter that turns a collection of workout sets into its total repetition count for
 * one-way display, and passes any other input through unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using TwoHundredSitups.Data;

namespace TwoHundredSitups.Converters
{
    public class SetsToRepetitionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var sets = value as ObservableCollection<WorkoutSet>;
            // Null, or any type other than this collection, is returned as is; an empty collection
            // sums to 0.
            if (sets == null)
            {
                return value;
            }

            return sets.Sum(workoutSet => workoutSet.Repetitions);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
