/*
 * Picks a black or white brush for content drawn over a color given as a string, based on that
 * color's perceived brightness. Non-string input and ConvertBack both return UnsetValue.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace Bulk_Edit_Calendar_Events_WPF.Converters
{
	public class ContrastingColorConverter : Avalonia.Data.Converters.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string colorStr)
			{
				// Brightness above 130 means a light background, so black is used; 130 itself and
				// below give white.
				Color color = PerceivedBrightness(Color.Parse(colorStr)) > 130 ? System.Drawing.Color.Black.Convert() : System.Drawing.Color.White.Convert();
				return new SolidColorBrush(color);
			}

			return Avalonia.AvaloniaProperty.UnsetValue;
		}

		/// <summary>
		/// A weighted root-mean-square of the channels, from 0 to 255. Yellow (255,255,0) gives
		/// about 240 and gets black; pure blue (0,0,255) gives about 86 and gets white.
		/// </summary>
		private int PerceivedBrightness(Avalonia.Media.Color c)
		{
			return (int)Math.Sqrt(
				c.R * c.R * .299 +
				c.G * c.G * .587 +
				c.B * c.B * .114);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Avalonia.AvaloniaProperty.UnsetValue;
		}
	}
}
