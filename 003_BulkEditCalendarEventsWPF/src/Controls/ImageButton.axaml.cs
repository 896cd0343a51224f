/*
 * Button whose inner Image, found by the name "Image" in its XAML, shows one of two image
 * properties picked by the application theme. The theme is applied once at construction, and
 * outside the designer it is applied again on every ThemeManager update while the button is in the
 * visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Styling;
using System;

namespace Bulk_Edit_Calendar_Events_WPF.Controls;

public class ImageButton : Button
{
	/// <summary>
	/// Styles keyed to Button apply here, so this control takes on the ordinary button look.
	/// </summary>
	protected override Type StyleKeyOverride => typeof(Button);

    public ImageButton()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
		if (Design.IsDesignMode)
		{
            SetImageFromTheme(Base.ApplicationTheme.Dark);
        }
		else
		{
			SetImageFromTheme(Base.Settings.Instance.ApplicationTheme);
            Action themeUpdated = () =>
            {
                SetImageFromTheme(Base.Settings.Instance.ApplicationTheme);
            };
            // Followed only while shown, so the static event does not keep a closed window's buttons.
            AttachedToVisualTree += (sender, args) => { ThemeManager.OnThemeUpdated += themeUpdated; themeUpdated(); };
            DetachedFromVisualTree += (sender, args) => ThemeManager.OnThemeUpdated -= themeUpdated;
        }
	}

    public static readonly StyledProperty<IImage> LightImageSourceProperty =
        AvaloniaProperty.Register<ImageButton, IImage>(nameof(LightImageSource));

    public static readonly StyledProperty<IImage> DarkImageSourceProperty =
        AvaloniaProperty.Register<ImageButton, IImage>(nameof(DarkImageSource));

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
        // Light theme binds DarkImageSource and Dark binds LightImageSource; any other theme value
        // keeps the previous binding.
        if (theme == Base.ApplicationTheme.Light)
            this.FindControl<Image>("Image").Bind(Image.SourceProperty, this.GetObservable(DarkImageSourceProperty));
        else if (theme == Base.ApplicationTheme.Dark)
            this.FindControl<Image>("Image").Bind(Image.SourceProperty, this.GetObservable(LightImageSourceProperty));
    }
}
