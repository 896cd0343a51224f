/*
 * A time entry control pairs a text box with a spinner and keeps both in step with a two-way
 * bindable SelectedTime. Setting SelectedTime rewrites TextBoxText as a short time string, which
 * reaches the view through PropertyChanged. Typed text flows back only when the box loses focus
 * and the text parses. Spinning moves the time one minute at a time.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class TimePicker : UserControl, INotifyPropertyChanged
    {
        public TimePicker()
        {
            this.InitializeComponent();
            // The panel's bindings resolve against this control, so changes to TextBoxText show up
            // in the box.
            this.FindControl<StackPanel>("panel").DataContext = this;
        }

        /// <summary>
        /// Bindings are two-way by default, so a parent binding receives times set by typing or
        /// spinning.
        /// </summary>
        public static readonly DirectProperty<TimePicker, DateTime> SelectedTimeProperty =
            AvaloniaProperty.RegisterDirect<TimePicker, DateTime>(nameof(SelectedTime), o => o.SelectedTime, (o, v) => o.SelectedTime = v, defaultBindingMode:BindingMode.TwoWay);

        private DateTime selectedTime;

        private string textBoxText;

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // If parsing fails, SelectedTime keeps its old value and the box keeps the rejected
            // text with an error shown.
            if (DateTime.TryParse(TextBoxText, out var Time))
            {
                SelectedTime = Time;
                if (sender is TextBox textBox)
                    DataValidationErrors.ClearErrors(textBox);
            }
            else
            {
                DataValidationErrors.SetError(sender as TextBox, new DataValidationException("Please enter a valid time"));
            }
        }
        
        public void ButtonSpinner_Spin(object sender, SpinEventArgs e)
        {
            if (e.Direction == SpinDirection.Increase)
            {
                // AddMinutes carries into the date, so 23:59 plus one minute gives 00:00 of the
                // next day.
                SelectedTime = SelectedTime.AddMinutes(1);
            }
            else
            {
                SelectedTime = SelectedTime.AddMinutes(-1);
            }
        }

        public DateTime SelectedTime
        {
            get => selectedTime;
            set
            {
                SetAndRaise(SelectedTimeProperty, ref selectedTime, value);
                // This runs on every set, so accepted typed text is reformatted into the culture's
                // short time form.
                TextBoxText = selectedTime.ToShortTimeString();
            }
        }

        public string TextBoxText
        { 
            get => textBoxText;
            set
            {
                // With no equality check, every set raises PropertyChanged, even for an unchanged
                // value.
                textBoxText = value;
                FirePropertyChanged();
            }
        }
        public void FirePropertyChanged([CallerMemberName] string aPropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aPropertyName));
        }
    }
}
