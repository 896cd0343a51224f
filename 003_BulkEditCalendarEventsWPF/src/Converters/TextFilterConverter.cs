/*
 * Lets a string through only when it matches the regular expression passed as the converter
 * parameter. Otherwise it gives an empty string.
 */
using Avalonia;
using Avalonia.Data.Converters;
using System;
using System.Text.RegularExpressions;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    public class TextFilterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                var stringValue = value as string;

                if (stringValue != null)
                {
                    // For example, the parameter ^\d+$ keeps "42" and turns "4a" into "". A
                    // missing parameter makes IsMatch throw, and a value that is not a string
                    // gives UnsetValue.
                    return Regex.IsMatch(stringValue, parameter as string) ? stringValue : "";
                }
            }

            return AvaloniaProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return AvaloniaProperty.UnsetValue;
        }
    }
}
