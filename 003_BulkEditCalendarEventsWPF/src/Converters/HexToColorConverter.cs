/*
 * Turns a color string into a SolidColorBrush, one way only.
 */
using Avalonia;
using Avalonia.Data.Converters;
using Avalonia.Media;
using System;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    public class HexToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var colorHex = value as string;

            // A null value gives a transparent brush, and a value that is not a string gives
            // UnsetValue.
            if (value == null)
            {
                return new SolidColorBrush(System.Drawing.Color.Transparent.Convert(), 1);
            }

            if (colorHex != null)
            {
                // A string that cannot be parsed is not caught here and throws out of Parse.
                return SolidColorBrush.Parse(colorHex);
            }

            return AvaloniaProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return AvaloniaProperty.UnsetValue;
        }
    }
}
