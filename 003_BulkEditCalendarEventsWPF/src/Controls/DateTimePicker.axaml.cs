/*
 * A date-and-time picker control that keeps three linked DateTime values (a date part, a time part
 * and their combined Value) in step with a text box, a calendar and a popup toggle. Setting the
 * date or the time rebuilds Value from both parts. Setting Value writes the whole value back into
 * both part fields and reformats the text. Typed text is parsed only when the box loses focus, and
 * a parse failure marks the box with an error instead of changing Value.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class DateTimePicker : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public static readonly DirectProperty<DateTimePicker, DateTime> SelectedDateProperty =
            AvaloniaProperty.RegisterDirect<DateTimePicker, DateTime>
            (
                nameof(SelectedDate),
                o => o.SelectedDate,
                (o, v) => o.SelectedDate = v,
                unsetValue: default(DateTime),
                defaultBindingMode: BindingMode.TwoWay,
                enableDataValidation: false
            );

        public static readonly DirectProperty<DateTimePicker, DateTime> SelectedTimeProperty =
            AvaloniaProperty.RegisterDirect<DateTimePicker, DateTime>
            (
                nameof(SelectedTime),
                o => o.SelectedTime,
                (o, v) => o.SelectedTime = v,
                unsetValue: default(DateTime),
                defaultBindingMode: BindingMode.TwoWay,
                enableDataValidation: false
            );

        public static readonly DirectProperty<DateTimePicker, DateTime> ValueProperty =
            AvaloniaProperty.RegisterDirect<DateTimePicker, DateTime>
            (
                nameof(Value),
                o => o.Value,
                (o, v) => o.Value = v,
                unsetValue: default(DateTime),
                defaultBindingMode: BindingMode.TwoWay,
                enableDataValidation: false
            );
        private bool toggleButtonChecked = false;
        private DateTime selectedDate;
        private DateTime selectedTime;
        /// <summary>
        /// Each Value set also copies this full value into selectedDate and selectedTime.
        /// </summary>
        private DateTime _value;
        private string textBoxText;

        public DateTimePicker()
        {
            InitializeComponent();
            // Bindings inside the panel then resolve against this control's own properties, such
            // as TextBoxText and ToggleButtonChecked.
            this.FindControl<StackPanel>("panel").DataContext = this;
        }



        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Parses with the current culture, the same culture UpdateTextBox formats with, so
            // text the control writes parses back.
            if (DateTime.TryParse(TextBoxText, out DateTime result))
            {
                Value = result;
            }
            else
            {
                // On failure Value and the typed text stay as they are, and the error remains
                // until UpdateTextBox clears it.
                DataValidationErrors.SetError(sender as TextBox, new DataValidationException("Please enter a valid date & time"));
            }
        }

        public void Calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime? selectedDateNullable = (sender as Avalonia.Controls.Calendar).SelectedDate;
            // A cleared calendar selection gives null and leaves SelectedDate unchanged.
            if (selectedDateNullable != null)
                SelectedDate = (DateTime)selectedDateNullable;
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public void PopUp_Closed(object sender, EventArgs e)
        {
            ToggleButtonChecked = false;
            // Rewriting the text from Value also discards any unparsed text when the popup closes.
            UpdateTextBox();
        }



        public bool ToggleButtonChecked
        {
            get { return toggleButtonChecked; }
            set
            {
                toggleButtonChecked = value;
                FirePropertyChanged();
            }
        }

        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set
            {
                SetAndRaise(SelectedDateProperty, ref selectedDate, value);
                // Combines the new date with the hour and minute held in SelectedTime, and Value's
                // setter then overwrites both part fields with the result.
                Value = GetDateTime(SelectedDate, SelectedTime);
                FirePropertyChanged();
            }
        }

        public DateTime SelectedTime
        {
            get { return selectedTime; }
            set
            {
                SetAndRaise(SelectedTimeProperty, ref selectedTime, value);
                // For example, with SelectedDate holding 3 March and a new time of 14:30:45, Value
                // becomes 3 March 14:30:00, and both parts then hold that same DateTime.
                Value = GetDateTime(SelectedDate, SelectedTime);
                FirePropertyChanged();
            }
        }

        public DateTime Value
        {
            get { return _value; }
            set
            {
                SetAndRaise(ValueProperty, ref _value, value);
                // Each part can hold the full value because GetDateTime reads only the date from
                // one and the hour and minute from the other.
                SetAndRaise(SelectedTimeProperty, ref selectedTime, value);
                SetAndRaise(SelectedDateProperty, ref selectedDate, value);
                UpdateTextBox();
            }
        }

        public string TextBoxText
        {
            get { return textBoxText; }
            set
            {
                textBoxText = value;
                FirePropertyChanged();
            }
        }

        private DateTime GetDateTime(DateTime date, DateTime time)
        {
            // Seconds and anything smaller are dropped, and the result's Kind is Unspecified
            // whatever the inputs carry.
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
        }

        private void UpdateTextBox()
        {
            // Uses the current culture's short patterns, so parsed input is normalized to this
            // form once Value is set.
            TextBoxText = Value.ToShortDateString() + " " + Value.ToShortTimeString();
            // The box now holds a valid value, so an error left by TextBox_LostFocus goes.
            DataValidationErrors.ClearErrors(this.FindControl<TextBox>("textBox"));
        }

        public void FirePropertyChanged([CallerMemberName] string aPropertyName = null)
        {
            // The name defaults to the calling member, so property setters can call this with no
            // argument.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aPropertyName));
        }
    }
}
