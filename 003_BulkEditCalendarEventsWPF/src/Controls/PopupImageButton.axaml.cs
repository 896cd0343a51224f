/*
 * User control whose code feeds its XAML and shows or hides a Popup named "popup". Two image
 * properties, Options and Command are plain styled values. The constructor sets the "panel"
 * StackPanel's DataContext to the control itself, so bindings inside that panel read these
 * properties instead of an inherited DataContext.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using System.Collections.Generic;
using System.Windows.Input;

namespace Bulk_Edit_Calendar_Events_WPF.Controls;

public class PopupImageButton : UserControl
{
    public static readonly StyledProperty<IImage> LightImageSourceProperty =
        AvaloniaProperty.Register<PopupImageButton, IImage>(nameof(LightImageSource));

    public static readonly StyledProperty<IImage> DarkImageSourceProperty =
        AvaloniaProperty.Register<PopupImageButton, IImage>(nameof(DarkImageSource));

    public static readonly StyledProperty<IEnumerable<object>> OptionsProperty =
        AvaloniaProperty.Register<PopupImageButton, IEnumerable<object>>(nameof(Options));

    public static readonly StyledProperty<ICommand> CommandProperty =
        AvaloniaProperty.Register<PopupImageButton, ICommand>(nameof(Command));

    public PopupImageButton()
    {
        InitializeComponent();

        // Must follow InitializeComponent, since the panel exists only after the XAML is loaded;
        // without it, bindings in the panel would resolve against whatever DataContext the parent
        // supplies.
        this.FindControl<StackPanel>("panel").DataContext = this;
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Has the routed event handler shape, so XAML events can call it; it opens the popup whatever
    /// its current state.
    /// </summary>
    public void OpenContextMenu(object sender, RoutedEventArgs args)
    {
        this.FindControl<Popup>("popup").Open();
    }

    public void CloseContextMenu(object sender, RoutedEventArgs args)
    {
        this.FindControl<Popup>("popup").Close();
    }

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

    public IEnumerable<object> Options
    {
        get { return GetValue(OptionsProperty); }
        set { SetValue(OptionsProperty, value); }
    }

    public ICommand Command
    {
        get { return GetValue(CommandProperty); }
        set { SetValue(CommandProperty, value); }
    }
}
