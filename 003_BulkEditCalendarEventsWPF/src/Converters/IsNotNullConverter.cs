/*
 * Reports whether a bound value exists: any object that is not null gives true, even an empty
 * string or zero. Converting back gives UnsetValue.
 */
using Avalonia;
using Avalonia.Data.Converters;
using System;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return AvaloniaProperty.UnsetValue;
        }
    }
}
