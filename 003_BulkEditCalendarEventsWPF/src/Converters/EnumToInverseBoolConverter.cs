using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
    /// <summary>
    ///     Converts <see cref="Enum" /> values to a <see cref="Boolean" /> value.
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public class EnumToInverseBoolConverter : IValueConverter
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
        ///     not equal to <paramref name="parameter"/>, otherwise <c>false</c>.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same equality rule as EnumToBooleanConverter, negated. A null source still gives
            // null, not true.
            return (value == null) ? (bool?)null : !value.Equals(parameter);
        }

        /// <summary>
        ///     NOT IMPLEMENTED.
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
        /// <returns>Always <see cref="BindingOperations.DoNothing"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Two-way bindings never write through this converter. The source keeps its value
            // whatever the target does.
            return BindingOperations.DoNothing;
        }
    }
}
