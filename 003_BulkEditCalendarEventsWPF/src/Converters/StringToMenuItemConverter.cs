/*
 * Wraps a bound value in a new MenuItem whose header is the value's ToString text. A null value
 * throws, and converting back is not supported.
 */
using Avalonia.Controls;
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    public class StringToMenuItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MenuItem { Header = value.ToString() };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
