/*
 * Copies the modal filter options both ways between the Main form's controls and
 * Settings.Instance.ModalFilter. SaveModalFilter reads each filter control into the settings
 * object. RestoreModalFilter writes the values back, sending most of them through RestoreValue,
 * which picks a property by control type and logs instead of throwing. The time-range method is
 * stored as one TimeRangeFilter value, so it is mapped to and from its three radio buttons by
 * hand.
 */
using Base;
using System;
using System.Windows.Forms;
using Logger = Base.Logger;

namespace Bulk_Edit_Calendar_Events
{
    public class ModalFilterHelper
    {
        /// <summary>
        /// When the saved UseModalFilter is false, nothing is restored, so the controls keep their
        /// current values and every other saved filter field is ignored.
        /// </summary>
        public static void RestoreModalFilter(Main main)
        {
            if (Settings.Instance.ModalFilter.UseModalFilter)
            {
                // This branch only runs when UseModalFilter is true, so this always checks the
                // box.
                RestoreValue(main.checkBoxUseModalFilter, Settings.Instance.ModalFilter.UseModalFilter);
                RestoreValue(main.textBoxTitleFilter, Settings.Instance.ModalFilter.TitleFilter);
                RestoreValue(main.textBoxLocationFilter, Settings.Instance.ModalFilter.LocationFilter);
                RestoreValue(main.textBoxDescriptionFilter, Settings.Instance.ModalFilter.DescriptionFilter);
                RestoreValue(main.checkBoxCaseSensitive, Settings.Instance.ModalFilter.CaseSensitiveCheckbox);
                RestoreValue(main.checkBoxTimeRangeFilter, Settings.Instance.ModalFilter.TimeRangeCheckbox);
                RestoreValue(main.dateTimePickerStartTimeWindow, Settings.Instance.ModalFilter.StartTime);
                RestoreValue(main.dateTimePickerEndTimeWindow, Settings.Instance.ModalFilter.EndTime);
                // Setting Checked from code does not raise a WinForms Click event, so each case
                // calls the matching click handler itself with null sender and args. A
                // TimeRangeMethod outside these three values leaves both the radio buttons and the
                // handlers untouched. These lines are outside RestoreValue, so their exceptions
                // are not caught.
                switch (Settings.Instance.ModalFilter.TimeRangeMethod)
                {
                    case Base.TimeRangeFilter.StartsWithin:
                        main.radioButtonStartInRange.Checked = true;
                        main.radioButtonStartInRange_Click(null, null);
                        break;
                    case Base.TimeRangeFilter.EndsWithin:
                        main.radioButtonEndInRange.Checked = true;
                        main.radioButtonEndInRange_Click(null, null);
                        break;
                    case Base.TimeRangeFilter.StartsAndEndsWithin:
                        main.radioButtonOccurInRange.Checked = true;
                        main.radioButtonOccurInRange_Click(null, null);
                        break;
                }
                RestoreValue(main.checkBoxDurationFilter, Settings.Instance.ModalFilter.DurationCheckbox);
                // If the saved int is outside the control's Minimum..Maximum, the Value setter
                // throws; RestoreValue logs it and the control keeps its old value.
                RestoreValue(main.numericUpDownDurationFilter, Settings.Instance.ModalFilter.DurationFilter);
                RestoreValue(main.checkBoxAllDayFilter, Settings.Instance.ModalFilter.AllDayCheckbox);
                RestoreValue(main.radioButtonFilterAnyRecurrence, Settings.Instance.ModalFilter.AnyRecurringCheckbox);
                RestoreValue(main.radioButtonFilterRecurring, Settings.Instance.ModalFilter.RecurringCheckbox);
                RestoreValue(main.radioButtonFilterNonRecurring, Settings.Instance.ModalFilter.NonRecurringCheckbox);
            }
        }

        /// <summary>
        /// Picks the property to set from the control's runtime type. The casts unbox, so the boxed
        /// type must match exactly: a boxed long given for a NumericUpDown throws
        /// InvalidCastException. Any other control gets value as its Text. Each exception is logged
        /// with the control's Name and swallowed, so the remaining restores still run.
        /// </summary>
        private static void RestoreValue(Control control, object value)
        {
            try
            {
                if (control is CheckBox)
                    (control as CheckBox).Checked = (bool)value;
                else if (control is RadioButton)
                    (control as RadioButton).Checked = (bool)value;
                else if (control is NumericUpDown)
                    (control as NumericUpDown).Value = (int)value;
                else if (control is ComboBox)
                    (control as ComboBox).SelectedItem = value;
                else if (control is DateTimePicker)
                    (control as DateTimePicker).Value = (DateTime)value;
                else
                    control.Text = (string)value;

            }
            catch (Exception ex)
            {
                Logger.LogError("Error restoring value for " + control.Name + ": ", ex);
            }
        }
        public static void SaveModalFilter(Main main)
        {
            Settings.Instance.ModalFilter.UseModalFilter = main.checkBoxUseModalFilter.Checked;
            Settings.Instance.ModalFilter.TitleFilter = main.textBoxTitleFilter.Text;
            Settings.Instance.ModalFilter.LocationFilter = main.textBoxLocationFilter.Text;
            Settings.Instance.ModalFilter.DescriptionFilter = main.textBoxDescriptionFilter.Text;
            Settings.Instance.ModalFilter.CaseSensitiveCheckbox = main.checkBoxCaseSensitive.Checked;
            Settings.Instance.ModalFilter.TimeRangeCheckbox = main.checkBoxTimeRangeFilter.Checked;
            Settings.Instance.ModalFilter.StartTime = main.dateTimePickerStartTimeWindow.Value;
            Settings.Instance.ModalFilter.EndTime = main.dateTimePickerEndTimeWindow.Value;
            // If none of the three radio buttons is checked, TimeRangeMethod is not assigned and
            // keeps its previous value.
            if (main.radioButtonStartInRange.Checked)
                Settings.Instance.ModalFilter.TimeRangeMethod = TimeRangeFilter.StartsWithin;
            else if (main.radioButtonEndInRange.Checked)
                Settings.Instance.ModalFilter.TimeRangeMethod = TimeRangeFilter.EndsWithin;
            else if (main.radioButtonOccurInRange.Checked)
                Settings.Instance.ModalFilter.TimeRangeMethod = TimeRangeFilter.StartsAndEndsWithin;
            Settings.Instance.ModalFilter.DurationCheckbox = main.checkBoxDurationFilter.Checked;
            // The cast truncates the decimal toward zero, so 2.7 becomes 2. The int stored here is
            // what RestoreValue later unboxes.
            Settings.Instance.ModalFilter.DurationFilter = (int)main.numericUpDownDurationFilter.Value;
            Settings.Instance.ModalFilter.AllDayCheckbox = main.checkBoxAllDayFilter.Checked;
            Settings.Instance.ModalFilter.AnyRecurringCheckbox = main.radioButtonFilterAnyRecurrence.Checked;
            Settings.Instance.ModalFilter.RecurringCheckbox = main.radioButtonFilterRecurring.Checked;
            Settings.Instance.ModalFilter.NonRecurringCheckbox = main.radioButtonFilterNonRecurring.Checked;
        }
    }
}
