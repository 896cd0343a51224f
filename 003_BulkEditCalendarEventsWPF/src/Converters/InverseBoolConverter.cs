/*
 * Negates a boolean for one-way bindings. ConvertBack always throws.
 */
using System;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only an exact bool target is accepted, so a bool? target throws. A null value fails
            // when it is unboxed.
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
