/*
 * Turns a color name into its display label. The name is shown as-is when ShowColorNames is on.
 * Otherwise every name except "Default" becomes blank. The setting is read on each conversion.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Base;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
	public class ColorNameConverter : Avalonia.Data.Converters.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string color)
			{
				if (Settings.Instance.ShowColorNames)
				{
					return color;
				}
				else
				{
					return color == "Default" ? color : "";
				}
			}
			
			// Non-string input returns UnsetValue, so the binding falls back to its own default;
			// ConvertBack likewise never converts.
			return Avalonia.AvaloniaProperty.UnsetValue;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Avalonia.AvaloniaProperty.UnsetValue;
		}
	}
}
