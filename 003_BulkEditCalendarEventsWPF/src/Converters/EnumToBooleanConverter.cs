using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    /// <summary>
    ///     Converts <see cref="Enum" /> values to a <see cref="Boolean" /> value.
    /// </summary>
    /// <seealso cref="Avalonia.Data.Converters.IValueConverter" />
    public class EnumToBooleanConverter : IValueConverter
    {
        /// <summary>
        ///     Converts an <see cref="Enum" /> to a <see cref="Boolean" />.
        /// </summary>
        /// <param name="value">A <see cref="Enum" /> to convert.</param>
        /// <param name="targetType">
        ///     The type of the binding target property. 
        ///     This type must be assignable from <see cref="Boolean" />.
        /// </param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">
        ///     The culture to use in the converter. This is not implemented.
        /// </param>
        /// <returns>
        ///     A <see cref="Boolean" /> that is <c>true</c> when <paramref name="value"/> is
        ///     equals to <paramref name="parameter"/>, otherwise <c>false</c>.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source gives null rather than false, so the target is left neither checked
            // nor unchecked. Enum.Equals also compares types, so the parameter must be a value of
            // the same enum type. A string naming the member never matches.
            return (value == null) ? (bool?)null : value.Equals(parameter);
        }

        /// <summary>
        ///     Converts a <see cref="Boolean" /> back to the <see cref="Enum" /> given as parameter.
        /// </summary>
        /// <param name="value">
        ///     The target data being passed to the source. 
        ///     This value is always of type <see cref="Boolean" />.
        /// </param>
        /// <param name="targetType">
        ///     The type of the target property, as a type reference (System.Type for Microsoft 
        ///     .NET, a TypeName helper struct for Visual C++ component extensions (C++/CX)).
        /// </param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">
        ///     The culture to use for the <paramref name="value"/>. This is not implemented.
        /// </param>
        /// <returns>
        ///     <paramref name="parameter"/> when <paramref name="value"/> is <c>true</c>,
        ///     otherwise <see cref="BindingOperations.DoNothing"/>.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a true value writes the parameter back. False returns DoNothing, so unchecking
            // one radio button of a group does not overwrite the value set by the one being
            // checked.
            return ((value != null) && value.Equals(true)) ? parameter : BindingOperations.DoNothing;
        }
    }
}
