using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using System;

namespace Bulk_Edit_Calendar_Events_WPF.Controls;

/// <summary>
/// The toggle counterpart of ImageButton: the image follows the theme the same way.
/// </summary>
public class ToggleImageButton : ToggleButton
{
	protected override Type StyleKeyOverride => typeof(ToggleButton);

	public ToggleImageButton()
	{
		AvaloniaXamlLoader.Load(this);
		if (Design.IsDesignMode)
		{
			SetImageFromTheme(Base.ApplicationTheme.Dark);
		}
		else
		{
			SetImageFromTheme(Base.Settings.Instance.ApplicationTheme);
			Action themeUpdated = () => SetImageFromTheme(Base.Settings.Instance.ApplicationTheme);
			// Followed only while shown, so the static event does not keep a closed window's buttons.
			AttachedToVisualTree += (sender, args) => { ThemeManager.OnThemeUpdated += themeUpdated; themeUpdated(); };
			DetachedFromVisualTree += (sender, args) => ThemeManager.OnThemeUpdated -= themeUpdated;
		}
	}

	public static readonly StyledProperty<IImage> LightImageSourceProperty =
		AvaloniaProperty.Register<ToggleImageButton, IImage>(nameof(LightImageSource));

	public static readonly StyledProperty<IImage> DarkImageSourceProperty =
		AvaloniaProperty.Register<ToggleImageButton, IImage>(nameof(DarkImageSource));

	public IImage LightImageSource
	{
		get { return GetValue(LightImageSourceProperty); }
		set { SetValue(LightImageSourceProperty, value); }
	}

	public IImage DarkImageSource
	{
		get { return GetValue(DarkImageSourceProperty); }
		set { SetValue(DarkImageSourceProperty, value); }
	}

	private void SetImageFromTheme(Base.ApplicationTheme theme)
	{
		// As in ImageButton: the Light theme shows DarkImageSource and the Dark theme LightImageSource.
		if (theme == Base.ApplicationTheme.Light)
			this.FindControl<Image>("Image").Bind(Image.SourceProperty, this.GetObservable(DarkImageSourceProperty));
		else if (theme == Base.ApplicationTheme.Dark)
			this.FindControl<Image>("Image").Bind(Image.SourceProperty, this.GetObservable(LightImageSourceProperty));
	}
}
