using System;
using Avalonia;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    /// <summary>
    ///     Converts between a specified target <see cref="Enum" /> type, and <see cref="int"/> values.
    /// </summary>
    public class EnumToIndexConverter : IValueConverter
    {
        /// <summary>
        ///     Converts an enum value to its 0-based ordinal.
        /// </summary>
        /// <param name="value">The underlying enum value to convert.</param>
        /// <param name="targetType">The target type to convert to. Must be <see cref="int"/>.</param>
        /// <param name="parameter">Optional conversion parameters. Not used here. Defaults to null.</param>
        /// <param name="culture">The culture to use in the converter. This is not implemented.</param>
        /// <returns>An <see cref="int"/> that represents the 0-based ordinal value of <paramref name="value"/>, or <see cref="AvaloniaProperty.UnsetValue"/> if <paramref name="value"/> is not an enum.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-enum source, including null, yields UnsetValue, so the binding falls back
            // instead of throwing.
            if (value is Enum)
            {
                // Unboxing to int works only for enums whose underlying type is int. The result is
                // the member's numeric value.
                return (int)value;
            }

            return AvaloniaProperty.UnsetValue;
        }

        /// <summary>
        ///     Converts a 0-based ordinal value back to a value from the target enum.
        /// </summary>
        /// <param name="value">An <see cref="int"/> that represents a 0-based ordinal value to convert back.</param>
        /// <param name="targetType">The target enum type to convert to.</param>
        /// <param name="parameter">Optional conversion parameters. Not used here. Defaults to null.</param>
        /// <param name="culture">The culture to use in the converter. This is not implemented.</param>
        /// <returns>An value from the target enum type corresponding to <paramref name="value"/>, or <see cref="AvaloniaProperty.UnsetValue"/> if <paramref name="value"/> is not of type <see cref="int"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only an int is converted back. Any other type, or null, leaves the source untouched
            // through UnsetValue.
            if (value != null && value is int)
            {
                var i = (int)value;

                // Enum.ToObject accepts numbers with no named member. For example, 7 on an enum
                // defining only 0 to 2 still returns a value of that enum type.
                return Enum.ToObject(targetType, i);
            }

            return AvaloniaProperty.UnsetValue;
        }
    }
}
