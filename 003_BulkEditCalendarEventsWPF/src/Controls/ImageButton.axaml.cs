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

public class ImageButton : Button, IStyleable
{
	/// <summary>
	/// Reporting Button as the style key makes Button's styles and template apply to this subclass.
	/// </summary>
	Type IStyleable.StyleKey => typeof(Button);

    public ImageButton()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Design mode always shows the Dark theme; at runtime the image follows Settings and re-binds
	/// on each theme update.
	/// </summary>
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
            ThemeManager.OnThemeUpdated += () =>
            {
                SetImageFromTheme(Base.Settings.Instance.ApplicationTheme);
            };
        }
	}

    public static readonly StyledProperty<IBitmap> LightImageSourceProperty =
        AvaloniaProperty.Register<ImageButton, IBitmap>(nameof(LightImageSource));

    public static readonly StyledProperty<IBitmap> DarkImageSourceProperty =
        AvaloniaProperty.Register<ImageButton, IBitmap>(nameof(DarkImageSource));

    public IBitmap LightImageSource
    {
        get { return GetValue(LightImageSourceProperty); }
        set { SetValue(LightImageSourceProperty, value); }
    }

    public IBitmap DarkImageSource
    {
        get { return GetValue(DarkImageSourceProperty); }
        set { SetValue(DarkImageSourceProperty, value); }
    }

    private void SetImageFromTheme(Base.ApplicationTheme theme)
    {
        // Light theme shows DarkImageSource and Dark theme LightImageSource; any other theme keeps
        // the current binding.
        if (theme == Base.ApplicationTheme.Light)
            this.FindControl<Image>("Image").Bind(Image.SourceProperty, this.GetObservable(DarkImageSourceProperty));
        else if (theme == Base.ApplicationTheme.Dark)
            this.FindControl<Image>("Image").Bind(Image.SourceProperty, this.GetObservable(LightImageSourceProperty));
    }
}
