/*
 * A date-entry control that keeps one DateTime, a free-text box and a popup calendar in agreement.
 * Typed text is parsed when the text box loses focus: a valid parse sets SelectedDate, and an
 * invalid one marks the box with a validation error. Picking a day in the calendar also sets
 * SelectedDate, and every SelectedDate assignment rewrites TextBoxText as a short date string, so
 * the box reformats itself. SelectedDate is an Avalonia direct property meant for outside
 * bindings. TextBoxText and ToggleButtonChecked notify through INotifyPropertyChanged for the
 * inner panel, whose DataContext is the control itself.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class DatePicker : UserControl, INotifyPropertyChanged
    {
        private DateTime selectedDate;
        private string textBoxText;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The mode is two-way by default, so a parent binding also receives the dates picked here
        /// without having to declare a mode.
        /// </summary>
        public static readonly DirectProperty<DatePicker, DateTime> SelectedDateProperty = AvaloniaProperty.RegisterDirect<DatePicker, DateTime>(
                nameof(SelectedDate),
                o => o.SelectedDate,
                (o, v) => o.SelectedDate = v,
                defaultBindingMode: BindingMode.TwoWay);

        private bool toggleButtonChecked = false;
        public bool ToggleButtonChecked
        {
            get => toggleButtonChecked;
            set
            {
                toggleButtonChecked = value;
                FirePropertyChanged(nameof(ToggleButtonChecked));
            }
        }

        public DatePicker()
        {
            InitializeComponent();
            // Only the inner panel is pointed at this control, so the UserControl's own
            // DataContext stays inherited from its parent.
            this.FindControl<StackPanel>("panel").DataContext = this;
        }

        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (DateTime.TryParse(TextBoxText, out DateTime date))
            {
                SelectedDate = date;
                if (sender is TextBox textBox)
                    DataValidationErrors.ClearErrors(textBox);
            }
            else
            {
                // On failure SelectedDate keeps its previous value, and the rejected text stays in
                // the box until it is corrected.
                DataValidationErrors.SetError(sender as TextBox, new DataValidationException("Please enter a valid date"));
            }
        }

        public void Calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime? date = (sender as Avalonia.Controls.Calendar).SelectedDate;
            // A cleared calendar selection gives null and is ignored, so the last date is kept.
            if (date != null)
                SelectedDate = (DateTime)date;
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public void PopUp_Closed(object sender, EventArgs e)
        {
            // The popup is light-dismissed, so a click outside closes the popup; this unchecks the toggle
            // button to match.
            ToggleButtonChecked = false;
            // Resets the text to the stored date, replacing any text that did not parse.
            TextBoxText = SelectedDate.ToShortDateString();
        }

        public DateTime SelectedDate
        {
            get => selectedDate;
            set
            {
                // SetAndRaise notifies only when the value differs, but the next line still runs,
                // so assigning an equal date still reformats the text.
                SetAndRaise(SelectedDateProperty, ref selectedDate, value);
                TextBoxText = SelectedDate.ToShortDateString();
            }
        }

        public string TextBoxText
        {
            get => textBoxText;
            set
            {
                textBoxText = value;
                FirePropertyChanged(nameof(TextBoxText));
            }
        }

        public void FirePropertyChanged([CallerMemberName] string aPropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aPropertyName));
        }
    }
}
