/*
 * Provides a button whose label comes from a list of string options and which opens and closes a
 * named popup. The constructor loads the XAML, points the panel's DataContext at the control
 * itself, then watches the Options property to set the label. OpenContextMenu and CloseContextMenu
 * are event handlers for that popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection.Metadata;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class SplitButton : UserControl
    {
        public SplitButton()
        {
            // Must run before any FindControl call, because the named controls only exist once the
            // XAML is loaded.
            InitializeComponent();

            // Bind the panel's DataContext to this control
            this.FindControl<StackPanel>("panel").DataContext = this;

            // Show the first option whenever the list is replaced
            this.GetObservable(OptionsProperty).Subscribe(options =>
            {
                // A null or empty list leaves the current label text as it is.
                if (Options != null && Options.Any())
                {
                    // This only reacts when Options is assigned a new collection; adding items to
                    // the existing collection does not change the label.
                    this.FindControl<TextBlock>("buttonText").Text = Options[0];
                }
            });

        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public void OpenContextMenu(Object sender, RoutedEventArgs args)
        {
            var b = this.FindControl<Avalonia.Controls.Primitives.Popup>("popup");

            b.Open();
        }

        public void CloseContextMenu(Object sender, RoutedEventArgs args)
        {
            var b = this.FindControl<Avalonia.Controls.Primitives.Popup>("popup");

            b.Close();
        }

        public ObservableCollection<string> Options
        {
            get => GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        public ICommand Command
        {
            get => GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// A styled property, so its observable drives the label update in the constructor.
        /// </summary>
        public static readonly StyledProperty<ObservableCollection<string>> OptionsProperty =
            AvaloniaProperty.Register<SplitButton, ObservableCollection<string>>(nameof(Options));

        public static readonly StyledProperty<ICommand> CommandProperty =
            AvaloniaProperty.Register<SplitButton, ICommand>(nameof(Command));

    }
}
