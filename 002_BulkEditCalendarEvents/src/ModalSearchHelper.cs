/*
 * Copies the modal search options both ways between the Main form's controls and
 * Settings.Instance.ModalSearch. SaveModalSearch reads each control into the settings, and
 * RestoreModalSearch writes them back through RestoreValue, which chooses a property by control
 * type and logs rather than throws when it cannot apply a value.
 */
using System;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
    public class ModalSearchHelper
    {
        public static void RestoreModalSearch(Main main)
        {
            // When the saved UseModalSearch is false, nothing is restored: the controls keep their
            // current values and the other saved search fields are not applied.
            if (Settings.Instance.ModalSearch.UseModalSearch)
            {
                RestoreValue(main.checkBoxUseModalSearch, Settings.Instance.ModalSearch.UseModalSearch);
                RestoreValue(main.checkBoxSearchQuery, Settings.Instance.ModalSearch.SearchCheckbox);
                RestoreValue(main.textBoxSearchQuery, Settings.Instance.ModalSearch.SearchQuery);
                RestoreValue(main.checkBoxSearchStartDate, Settings.Instance.ModalSearch.StartDateCheckbox);
                RestoreValue(main.dateTimePickerStartDate, Settings.Instance.ModalSearch.StartDate);
                RestoreValue(main.checkBoxSearchEndDate, Settings.Instance.ModalSearch.EndDateCheckbox);
                RestoreValue(main.dateTimePickerEndDate, Settings.Instance.ModalSearch.EndDate);
                RestoreValue(main.checkBoxSearchMaxResults, Settings.Instance.ModalSearch.NumberOfResultsCheckbox);
                // An int outside the control's Minimum..Maximum makes the Value setter throw;
                // RestoreValue logs it and the control keeps its old value.
                RestoreValue(main.numericUpDownEventQuantity, Settings.Instance.ModalSearch.NumberOfResuls);
            }
        }

        /// <summary>
        /// Uses the same type dispatch as the filter helper. The casts unbox, so the boxed type
        /// must match exactly, and each failure is logged with the control's Name and then skipped.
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
        public static void SaveModalSearch(Main main)
        {
            Settings.Instance.ModalSearch.UseModalSearch = main.checkBoxUseModalSearch.Checked;
            Settings.Instance.ModalSearch.SearchCheckbox = main.checkBoxSearchQuery.Checked;
            Settings.Instance.ModalSearch.SearchQuery = main.textBoxSearchQuery.Text;
            Settings.Instance.ModalSearch.StartDateCheckbox = main.checkBoxSearchStartDate.Checked;
            Settings.Instance.ModalSearch.StartDate = main.dateTimePickerStartDate.Value;
            Settings.Instance.ModalSearch.EndDateCheckbox = main.checkBoxSearchEndDate.Checked;
            Settings.Instance.ModalSearch.EndDate = main.dateTimePickerEndDate.Value;
            Settings.Instance.ModalSearch.NumberOfResultsCheckbox = main.checkBoxSearchMaxResults.Checked;
            // Truncates the decimal toward zero, so 12.9 becomes 12, which gives the int that
            // RestoreValue unboxes on restore.
            Settings.Instance.ModalSearch.NumberOfResuls = (int)main.numericUpDownEventQuantity.Value;
        }
    }
}
