/*
 * Moves the bulk-edit form's editor controls between three states: cleared defaults, values
 * restored from Settings.Instance.ModalEditor, and values saved back into that settings object.
 * ResetEditor and RestoreModalEditor pass most controls through a small type-switching helper,
 * ResetValue or RestoreValue, which catches and logs a failure for one control so the remaining
 * controls are still processed. SaveModalEditor reads the same controls directly, turning combo
 * selections into enums with Enums.GetEnumValue, while restore turns enums back into combo items
 * with Enums.GetEnumDisplay, so the two sides must stay in step. The state they share is the Main
 * form's controls, main.RecurrenceEditor and the settings singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Stateless helper whose static methods act on the Main instance passed in and on the settings
	/// singleton.
	/// </summary>
	public class ModalEditorHelper
	{
		/// <summary>
		/// Puts every editor control back to a default chosen by its control type and replaces the
		/// recurrence editor with an empty one. Settings are not touched, so the saved editor state
		/// changes only if SaveModalEditor runs afterwards.
		/// </summary>
		public static void ResetEditor(Main main)
		{
			// Unchecking this box means that a save followed by a restore will skip
			// RestoreModalEditor's whole body, because that method runs only when UseModalEditor
			// was saved as true.
			ResetValue(main.checkBoxUseModalEditor);

			ResetValue(main.editorControls.checkBoxTitleEditor);
			ResetValue(main.editorControls.waterMarkTextBoxTitleEditor);
			ResetValue(main.editorControls.comboBoxTitleAppendReplace);
			ResetValue(main.editorControls.comboBoxBeginningEndSelector);
			ResetValue(main.editorControls.waterMarkTextBoxTitleReplaceText);

			ResetValue(main.editorControls.checkBoxLocationEditor);
			ResetValue(main.editorControls.waterMarkTextBoxLocationEditor);
			ResetValue(main.editorControls.comboBoxLocationAppendReplace);
			ResetValue(main.editorControls.comboBoxBeginningEndSelector2);
			ResetValue(main.editorControls.waterMarkTextBoxLocationReplaceText);

			ResetValue(main.editorControls.checkBoxDescriptionEditor);
			ResetValue(main.editorControls.waterMarkRichTextBoxDescriptionEditor);
			ResetValue(main.editorControls.comboBoxDescriptionAppendReplace);
			ResetValue(main.editorControls.comboBoxBeginningEndSelector3);
			ResetValue(main.editorControls.waterMarkTextBoxDescriptionReplaceText);

			ResetValue(main.editorControls.checkBoxCopyMoveEditor);
			ResetValue(main.editorControls.comboBoxCopyMoveSelector);
			ResetValue(main.editorControls.comboBoxCopyMoveMethod);
			ResetValue(main.editorControls.dateTimePickerStartTimeEditor);
			ResetValue(main.editorControls.comboBoxCopyMoveCalendarSelector);
			ResetValue(main.editorControls.numericUpDownStartTimePicker);
			ResetValue(main.editorControls.comboBoxTimeTypePicker);
			ResetValue(main.editorControls.comboBoxEarlierLaterPicker);
			ResetValue(main.editorControls.checkBoxStartTimeEditorRetainEndTime);

			ResetValue(main.editorControls.checkBoxDurationEditor);
			ResetValue(main.editorControls.comboBoxChangeDurationMethod);
			ResetValue(main.editorControls.numericUpDownDurationPicker);
			ResetValue(main.editorControls.comboBoxTimeTypePicker2);
			ResetValue(main.editorControls.comboBoxLongerShorterPicker);
			ResetValue(main.editorControls.numericUpDownSpecificDurationPicker);
			ResetValue(main.editorControls.comboBoxSpecificTimeTypePicker);
			ResetValue(main.editorControls.checkBoxDurationEditorAllDay);
			ResetValue(main.editorControls.dateTimePickerDurationStart);
			ResetValue(main.editorControls.dateTimePickerDurationEnd);

			ResetValue(main.editorControls.checkBoxTimezoneEditor);
			ResetValue(main.editorControls.comboBoxStartTimezone);
			ResetValue(main.editorControls.comboBoxEndTimezone);
			ResetValue(main.editorControls.checkBoxDifferentEnd);

			ResetValue(main.editorControls.checkBoxDeleteEditor);

			ResetValue(main.editorControls.checkBoxRecurrenceEditor);
			// The recurrence editor is an object rather than a control, so it is reset by
			// replacing the instance: an empty rule and ByDayOfMonth. This is the same constructor
			// RestoreModalEditor uses with saved values.
			main.RecurrenceEditor = new RecurrenceEditor("", Base.MonthRepeat.ByDayOfMonth);

			ResetValue(main.editorControls.checkBoxRemindersEditor);
			ResetValue(main.editorControls.comboBoxReminderAddRemove);
			ResetValue(main.editorControls.comboBoxAddRemindersTypeSelector);
			ResetValue(main.editorControls.numericUpDownAddReminder);
			ResetValue(main.editorControls.comboBoxTimeTypePicker3);
			ResetValue(main.editorControls.comboBoxRemoveRemindersTypeSelector);

			ResetValue(main.editorControls.checkBoxVisibilityEditor);
			ResetValue(main.editorControls.comboBoxVisibilitySelector);

			ResetValue(main.editorControls.checkBoxTransparencyEditor);
			ResetValue(main.editorControls.comboBoxTransparencySelector);

			ResetValue(main.editorControls.checkBoxColorEditor);
			ResetValue(main.editorControls.comboBoxColorSelector);

			ResetValue(main.editorControls.checkBoxGuestsEditor);
			ResetValue(main.editorControls.comboBoxGuestsAddRemove);
			ResetValue(main.editorControls.waterMarkTextBoxGuestEmails);

			ResetValue(main.editorControls.checkBoxEditConferencing);
			ResetValue(main.editorControls.comboBoxConferencingAddRemove);
			ResetValue(main.editorControls.comboBoxConferencingType);
			ResetValue(main.editorControls.checkBoxOverwriteExistingConferencing);
		}

		/// <summary>
		/// Picks a default from the control's runtime type, checking the types in order: CheckBox
		/// becomes unchecked, NumericUpDown goes to its Minimum (for example 0 when Minimum is 0),
		/// ComboBox goes to its first item, DateTimePicker goes to the current time, and any other
		/// control, such as a text or rich text box, gets empty Text. A ComboBox with no items
		/// throws when SelectedIndex is set to 0, and a DateTimePicker throws if the current time
		/// lies outside its MinDate and MaxDate. Both cases land in the catch.
		/// </summary>
		private static void ResetValue(Control control)
		{
			try
			{
				if (control is CheckBox)
					(control as CheckBox).Checked = false;
				else if (control is NumericUpDown)
					(control as NumericUpDown).Value = (control as NumericUpDown).Minimum;
				else if (control is ComboBox)
					(control as ComboBox).SelectedIndex = 0;
				else if (control is DateTimePicker)
					(control as DateTimePicker).Value = DateTime.Now;
				else
					control.Text = "";
			}
			catch (Exception ex)
			{
				// The error is logged with the control's name and the method returns normally, so
				// ResetEditor goes on to the next control.
				Logger.LogError("Error resetting value for " + control.Name + ": ", ex);
			}
		}

		/// <summary>
		/// Fills the editor controls from the saved settings, but only when the saved
		/// UseModalEditor flag is true. Otherwise it returns without touching any control. The
		/// combo boxes must already hold their items, because selections are made by matching saved
		/// values against those items.
		/// </summary>
		public static void RestoreModalEditor(Main main)
		{
			if (Settings.Instance.ModalEditor.UseModalEditor)
			{
				// Inside this branch the flag is known to be true, so this always checks the box.
				RestoreValue(main.checkBoxUseModalEditor, Settings.Instance.ModalEditor.UseModalEditor);

				RestoreValue(main.editorControls.checkBoxTitleEditor, Settings.Instance.ModalEditor.TitleCheckbox);
				RestoreValue(main.editorControls.waterMarkTextBoxTitleEditor, Settings.Instance.ModalEditor.Title);
				// GetEnumDisplay turns the saved enum into the form shown in the combo.
				// SelectedItem then picks the list entry equal to it, so the display text and the
				// combo's items must agree for the selection to take.
				RestoreValue(main.editorControls.comboBoxTitleAppendReplace, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.TitleEditMethod));
				RestoreValue(main.editorControls.comboBoxBeginningEndSelector, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.TitleAppendMethod));
				RestoreValue(main.editorControls.waterMarkTextBoxTitleReplaceText, Settings.Instance.ModalEditor.TitleReplacePattern);

				RestoreValue(main.editorControls.checkBoxLocationEditor, Settings.Instance.ModalEditor.LocationCheckbox);
				RestoreValue(main.editorControls.waterMarkTextBoxLocationEditor, Settings.Instance.ModalEditor.Location);
				RestoreValue(main.editorControls.comboBoxLocationAppendReplace, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.LocationEditMethod));
				RestoreValue(main.editorControls.comboBoxBeginningEndSelector2, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.LocationAppendMethod));
				RestoreValue(main.editorControls.waterMarkTextBoxLocationReplaceText, Settings.Instance.ModalEditor.LocationReplacePattern);

				RestoreValue(main.editorControls.checkBoxDescriptionEditor, Settings.Instance.ModalEditor.DescriptionCheckbox);
				RestoreValue(main.editorControls.waterMarkRichTextBoxDescriptionEditor, Settings.Instance.ModalEditor.Description);
				RestoreValue(main.editorControls.comboBoxDescriptionAppendReplace, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.DescriptionEditMethod));
				RestoreValue(main.editorControls.comboBoxBeginningEndSelector3, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.DescriptionAppendMethod));
				RestoreValue(main.editorControls.waterMarkTextBoxDescriptionReplaceText, Settings.Instance.ModalEditor.DescriptionReplacePattern);

				RestoreValue(main.editorControls.checkBoxCopyMoveEditor, Settings.Instance.ModalEditor.CopyMoveCheckbox);
				RestoreValue(main.editorControls.comboBoxCopyMoveSelector, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.CopyMove));
				RestoreValue(main.editorControls.comboBoxCopyMoveMethod, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.CopyMoveMethod));
				RestoreValue(main.editorControls.dateTimePickerStartTimeEditor, Settings.Instance.ModalEditor.CopyMoveTargetDate);
				// The calendar combo is expected to hold only CalendarListEntry objects. Cast
				// throws on any other item, and this line sits outside RestoreValue's try block.
				List<Google.Apis.Calendar.v3.Data.CalendarListEntry> calendarListEntries = main.editorControls.comboBoxCopyMoveCalendarSelector.Items.Cast<Google.Apis.Calendar.v3.Data.CalendarListEntry>().ToList();
				// The saved calendar Id is looked up among the loaded entries. If the list is
				// still empty, or no entry has that Id, FirstOrDefault yields null and null is
				// passed on as the selection.
				RestoreValue(main.editorControls.comboBoxCopyMoveCalendarSelector, calendarListEntries.FirstOrDefault(p => p.Id == Settings.Instance.ModalEditor.CopyMoveTargetCalendar));
				// RestoreValue unboxes NumericUpDown values with (int), so the boxed value must be
				// exactly an int. A boxed long or decimal throws InvalidCastException and is only
				// logged.
				RestoreValue(main.editorControls.numericUpDownStartTimePicker, Settings.Instance.ModalEditor.CopyMoveAmount);
				RestoreValue(main.editorControls.comboBoxTimeTypePicker, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.CopyMoveTimeType));
				RestoreValue(main.editorControls.comboBoxEarlierLaterPicker, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.CopyMoveDirection));
				RestoreValue(main.editorControls.checkBoxStartTimeEditorRetainEndTime, Settings.Instance.ModalEditor.CopyMoveRetainEnd);

				RestoreValue(main.editorControls.checkBoxDurationEditor, Settings.Instance.ModalEditor.DurationCheckbox);
				RestoreValue(main.editorControls.comboBoxChangeDurationMethod, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.DurationMethod));
				// The explicit (int) cast ensures the value is boxed as an int, so the unbox in
				// RestoreValue succeeds whatever numeric type the setting has.
				RestoreValue(main.editorControls.numericUpDownDurationPicker, (int)Settings.Instance.ModalEditor.DurationAmount);
				RestoreValue(main.editorControls.comboBoxTimeTypePicker2, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.DurationTimeType));
				RestoreValue(main.editorControls.comboBoxLongerShorterPicker, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.DurationDirection));
				// Cast to int for the same unboxing reason as the duration amount above.
				RestoreValue(main.editorControls.numericUpDownSpecificDurationPicker, (int)Settings.Instance.ModalEditor.DurationSpecificAmount);
				RestoreValue(main.editorControls.comboBoxSpecificTimeTypePicker, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.DurationSpecificTimeType));

				RestoreValue(main.editorControls.checkBoxDurationEditorAllDay, Settings.Instance.ModalEditor.DurationAllDayCheckbox);
				// DateTimePicker values are unboxed as DateTime, and a date outside the picker's
				// range throws inside RestoreValue and is logged.
				RestoreValue(main.editorControls.dateTimePickerDurationStart, Settings.Instance.ModalEditor.DurationSpecificStart);
				RestoreValue(main.editorControls.dateTimePickerDurationEnd, Settings.Instance.ModalEditor.DurationSpecificEnd);

				RestoreValue(main.editorControls.checkBoxTimezoneEditor, Settings.Instance.ModalEditor.TimezoneCheckbox);
				// A saved value of "Default", or one that is blank, selects the combo's first
				// item, which SaveModalEditor treats as the placeholder. Items[0] is read before
				// RestoreValue is called, so an empty combo throws here rather than inside the
				// helper.
				if (Settings.Instance.ModalEditor.StartTimezone == "Default" || String.IsNullOrWhiteSpace(Settings.Instance.ModalEditor.StartTimezone))
					RestoreValue(main.editorControls.comboBoxStartTimezone, (main.editorControls.comboBoxStartTimezone.Items[0]));
				else
				{
					// FromId builds a Timezone from the saved Id. It becomes selected only if the
					// combo holds an item equal to it.
					RestoreValue(main.editorControls.comboBoxStartTimezone, Timezone.FromId(Settings.Instance.ModalEditor.StartTimezone));
				}

				// The end time zone follows the same rule as the start: "Default" or blank selects
				// the first item.
				if (Settings.Instance.ModalEditor.EndTimezone == "Default" || String.IsNullOrWhiteSpace(Settings.Instance.ModalEditor.EndTimezone))
					RestoreValue(main.editorControls.comboBoxEndTimezone, (main.editorControls.comboBoxEndTimezone.Items[0]));
				else
				{
					RestoreValue(main.editorControls.comboBoxEndTimezone, Timezone.FromId(Settings.Instance.ModalEditor.EndTimezone));
				}

				// This flag is restored separately from the two zone combos.
				RestoreValue(main.editorControls.checkBoxDifferentEnd, Settings.Instance.ModalEditor.UseDifferentEndTimezone);

				RestoreValue(main.editorControls.checkBoxDeleteEditor, Settings.Instance.ModalEditor.DeleteCheckbox);

				RestoreValue(main.editorControls.checkBoxRecurrenceEditor, Settings.Instance.ModalEditor.RecurrenceCheckbox);
				// The recurrence editor is rebuilt from the stored rule and month-repeat mode.
				// These are the two values SaveModalEditor reads back from it.
				main.RecurrenceEditor = new RecurrenceEditor(Settings.Instance.ModalEditor.RRULE, Settings.Instance.ModalEditor.MonthRepeat);

				RestoreValue(main.editorControls.checkBoxGuestsEditor, Settings.Instance.ModalEditor.GuestsCheckbox);
				RestoreValue(main.editorControls.comboBoxGuestsAddRemove, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.EditGuestsMethod));
				RestoreValue(main.editorControls.waterMarkTextBoxGuestEmails, Settings.Instance.ModalEditor.EditGuestsEmail);

				// Reminder settings are restored in the same way, with the numeric reminder time
				// passed straight through and unboxed as int.
				RestoreValue(main.editorControls.checkBoxRemindersEditor, Settings.Instance.ModalEditor.RemindersCheckbox);
				RestoreValue(main.editorControls.comboBoxReminderAddRemove, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.EditReminderMethod));
				RestoreValue(main.editorControls.comboBoxAddRemindersTypeSelector, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.AddReminderType));
				RestoreValue(main.editorControls.numericUpDownAddReminder, Settings.Instance.ModalEditor.AddReminderTime);
				RestoreValue(main.editorControls.comboBoxTimeTypePicker3, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.AddReminderTimeType));
				RestoreValue(main.editorControls.comboBoxRemoveRemindersTypeSelector, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.RemoveReminderType));

				RestoreValue(main.editorControls.checkBoxVisibilityEditor, Settings.Instance.ModalEditor.VisibilityCheckbox);
				RestoreValue(main.editorControls.comboBoxVisibilitySelector, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.VisibilityType));

				RestoreValue(main.editorControls.checkBoxTransparencyEditor, Settings.Instance.ModalEditor.AvailabilityCheckbox);
				RestoreValue(main.editorControls.comboBoxTransparencySelector, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.AvailabilityType));

				RestoreValue(main.editorControls.checkBoxColorEditor, Settings.Instance.ModalEditor.ColorCheckbox);
				// Color bypasses RestoreValue and so has no try/catch around it. A null or empty
				// stored color selects index 0, which is what SaveModalEditor stores for index 0
				// or for no selection. Otherwise the item whose Hex equals the saved string
				// exactly is chosen. The comparison is case-sensitive, and null is assigned when
				// nothing matches.
				if (String.IsNullOrEmpty(Settings.Instance.ModalEditor.Color))
					main.editorControls.comboBoxColorSelector.SelectedIndex = 0;
				else
					main.editorControls.comboBoxColorSelector.SelectedItem = main.editorControls.comboBoxColorSelector.Items.Cast<Base.EventColor>().FirstOrDefault(p => p.Hex == Settings.Instance.ModalEditor.Color);

				// Conferencing settings are restored last, using the same checkbox and
				// enum-display pattern.
				RestoreValue(main.editorControls.checkBoxEditConferencing, Settings.Instance.ModalEditor.ConferencingCheckbox);
				RestoreValue(main.editorControls.comboBoxConferencingAddRemove, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.ConferencingAddRemove));
				RestoreValue(main.editorControls.comboBoxConferencingType, Enums.GetEnumDisplay(Settings.Instance.ModalEditor.ConferencingType));
				RestoreValue(main.editorControls.checkBoxOverwriteExistingConferencing, Settings.Instance.ModalEditor.OverwriteExistingConferencing);
			}
		}

		/// <summary>
		/// Casts the boxed value to the type the control expects and assigns it, checking types in
		/// this order: CheckBox, RadioButton, NumericUpDown, ComboBox, DateTimePicker, and Text for
		/// anything else. CheckBox and RadioButton do not derive from each other, so each needs its
		/// own branch. A boxed value of the wrong type, or null unboxed to bool, int or DateTime,
		/// throws. A null string is allowed for the Text branch.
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
					(control as ComboBox).SelectedItem = (object)value;
				else if (control is DateTimePicker)
					(control as DateTimePicker).Value = (DateTime)value;
				else
					control.Text = (string)value;
			}
			catch (Exception ex)
			{
				// The failure is logged with the control's name and RestoreModalEditor continues
				// with the next control.
				Logger.LogError("Error restoring value for " + control.Name + ": ", ex);
			}
		}

		/// <summary>
		/// Copies every editor control into the fields of Settings.Instance.ModalEditor. This is
		/// the mirror of RestoreModalEditor, and nothing here writes the settings to storage.
		/// Unlike the reset and restore paths, no per-control try/catch is used, so an exception
		/// from a conversion stops the copy partway.
		/// </summary>
		public static void SaveModalEditor(Main main)
		{
			// Saved unconditionally. If it is false, RestoreModalEditor later skips restoring
			// everything else, even though the other fields below are still written.
			Settings.Instance.ModalEditor.UseModalEditor = main.checkBoxUseModalEditor.Checked;

			Settings.Instance.ModalEditor.TitleCheckbox = main.editorControls.checkBoxTitleEditor.Checked;
			Settings.Instance.ModalEditor.Title = main.editorControls.waterMarkTextBoxTitleEditor.Text;
			// GetEnumValue converts the selected display item back into the enum. It is the
			// inverse of the GetEnumDisplay call used when restoring.
			Settings.Instance.ModalEditor.TitleEditMethod = Enums.GetEnumValue<AppendReplace>(main.editorControls.comboBoxTitleAppendReplace.SelectedItem, true);
			Settings.Instance.ModalEditor.TitleAppendMethod = Enums.GetEnumValue<BeginningEnd>(main.editorControls.comboBoxBeginningEndSelector.SelectedItem, true);
			Settings.Instance.ModalEditor.TitleReplacePattern = main.editorControls.waterMarkTextBoxTitleReplaceText.Text;

			Settings.Instance.ModalEditor.LocationCheckbox = main.editorControls.checkBoxLocationEditor.Checked;
			Settings.Instance.ModalEditor.Location = main.editorControls.waterMarkTextBoxLocationEditor.Text;
			Settings.Instance.ModalEditor.LocationEditMethod = Enums.GetEnumValue<AppendReplace>(main.editorControls.comboBoxLocationAppendReplace.SelectedItem, true);
			Settings.Instance.ModalEditor.LocationAppendMethod = Enums.GetEnumValue<BeginningEnd>(main.editorControls.comboBoxBeginningEndSelector2.SelectedItem, true);
			Settings.Instance.ModalEditor.LocationReplacePattern = main.editorControls.waterMarkTextBoxLocationReplaceText.Text;

			Settings.Instance.ModalEditor.DescriptionCheckbox = main.editorControls.checkBoxDescriptionEditor.Checked;
			Settings.Instance.ModalEditor.Description = main.editorControls.waterMarkRichTextBoxDescriptionEditor.Text;
			Settings.Instance.ModalEditor.DescriptionEditMethod = Enums.GetEnumValue<AppendReplace>(main.editorControls.comboBoxDescriptionAppendReplace.SelectedItem, true);
			Settings.Instance.ModalEditor.DescriptionAppendMethod = Enums.GetEnumValue<BeginningEnd>(main.editorControls.comboBoxBeginningEndSelector3.SelectedItem, true);
			Settings.Instance.ModalEditor.DescriptionReplacePattern = main.editorControls.waterMarkTextBoxDescriptionReplaceText.Text;

			Settings.Instance.ModalEditor.CopyMoveCheckbox = main.editorControls.checkBoxCopyMoveEditor.Checked;
			Settings.Instance.ModalEditor.CopyMove = Enums.GetEnumValue<CopyMove>(main.editorControls.comboBoxCopyMoveSelector.SelectedItem, true);
			Settings.Instance.ModalEditor.CopyMoveMethod = Enums.GetEnumValue<CopyMoveMethod>(main.editorControls.comboBoxCopyMoveMethod.SelectedItem, true);
			// Saves the picker's full DateTime, including the time of day.
			Settings.Instance.ModalEditor.CopyMoveTargetDate = main.editorControls.dateTimePickerStartTimeEditor.Value;
			// Only the calendar's Id is stored, and restore matches it against the loaded entries.
			// With no selection, or an item that is not a CalendarListEntry, the null-conditional
			// stores null.
			Settings.Instance.ModalEditor.CopyMoveTargetCalendar = (main.editorControls.comboBoxCopyMoveCalendarSelector.SelectedItem as Google.Apis.Calendar.v3.Data.CalendarListEntry)?.Id;
			// NumericUpDown.Value is decimal and the (int) cast truncates it, so 2.5 would be
			// stored as 2 if the control allows decimal places.
			Settings.Instance.ModalEditor.CopyMoveAmount = (int)main.editorControls.numericUpDownStartTimePicker.Value;
			Settings.Instance.ModalEditor.CopyMoveTimeType = Enums.GetEnumValue<TimeType>(main.editorControls.comboBoxTimeTypePicker.SelectedItem, true);
			Settings.Instance.ModalEditor.CopyMoveDirection = Enums.GetEnumValue<EarlierLater>(main.editorControls.comboBoxEarlierLaterPicker.SelectedItem, true);
			Settings.Instance.ModalEditor.CopyMoveRetainEnd = main.editorControls.checkBoxStartTimeEditorRetainEndTime.Checked;

			Settings.Instance.ModalEditor.DurationCheckbox = main.editorControls.checkBoxDurationEditor.Checked;
			Settings.Instance.ModalEditor.DurationMethod = Enums.GetEnumValue<ChangeDurationMethod>(main.editorControls.comboBoxChangeDurationMethod.SelectedItem, true);
			// Truncated to int in the same way, and cast to int again when restored.
			Settings.Instance.ModalEditor.DurationAmount = (int)main.editorControls.numericUpDownDurationPicker.Value;
			Settings.Instance.ModalEditor.DurationTimeType = Enums.GetEnumValue<TimeType>(main.editorControls.comboBoxTimeTypePicker2.SelectedItem, true);
			Settings.Instance.ModalEditor.DurationDirection = Enums.GetEnumValue<LongerShorter>(main.editorControls.comboBoxLongerShorterPicker.SelectedItem, true);
			// The specific duration amount is truncated to int the same way.
			Settings.Instance.ModalEditor.DurationSpecificAmount = (int)main.editorControls.numericUpDownSpecificDurationPicker.Value;
			Settings.Instance.ModalEditor.DurationSpecificTimeType = Enums.GetEnumValue<TimeType>(main.editorControls.comboBoxSpecificTimeTypePicker.SelectedItem, true);
			Settings.Instance.ModalEditor.DurationAllDayCheckbox = main.editorControls.checkBoxDurationEditorAllDay.Checked;
			Settings.Instance.ModalEditor.DurationSpecificStart = main.editorControls.dateTimePickerDurationStart.Value;
			Settings.Instance.ModalEditor.DurationSpecificEnd = main.editorControls.dateTimePickerDurationEnd.Value;

			Settings.Instance.ModalEditor.TimezoneCheckbox = main.editorControls.checkBoxTimezoneEditor.Checked;
			// Index 0, the placeholder, and -1, no selection, are both stored as "Default".
			// RestoreModalEditor turns that back into selecting the first item.
			if (main.editorControls.comboBoxStartTimezone.SelectedIndex == 0 || main.editorControls.comboBoxStartTimezone.SelectedIndex == -1)
				Settings.Instance.ModalEditor.StartTimezone = "Default";
			else
				Settings.Instance.ModalEditor.StartTimezone = (main.editorControls.comboBoxStartTimezone.SelectedItem as Timezone)?.Id ?? "Default";
			// The end time zone uses the same mapping as the start time zone.
			if (main.editorControls.comboBoxEndTimezone.SelectedIndex == 0 || main.editorControls.comboBoxEndTimezone.SelectedIndex == -1)
				Settings.Instance.ModalEditor.EndTimezone = "Default";
			else
				Settings.Instance.ModalEditor.EndTimezone = (main.editorControls.comboBoxEndTimezone.SelectedItem as Timezone)?.Id ?? "Default";

			// Saved independently of the end zone itself, so a non-default end zone is kept even
			// while this box is unchecked.
			Settings.Instance.ModalEditor.UseDifferentEndTimezone = main.editorControls.checkBoxDifferentEnd.Checked;

			Settings.Instance.ModalEditor.DeleteCheckbox = main.editorControls.checkBoxDeleteEditor.Checked;

			Settings.Instance.ModalEditor.RecurrenceCheckbox = main.editorControls.checkBoxRecurrenceEditor.Checked;
			// The rule is stored as the editor gave it and passed back to the RecurrenceEditor
			// constructor on restore.
			Settings.Instance.ModalEditor.RRULE = main.RecurrenceEditor.RRULE;
			// MonthRepeat has to be saved together with RRULE, because both are needed to rebuild
			// the RecurrenceEditor on restore.
			Settings.Instance.ModalEditor.MonthRepeat = main.RecurrenceEditor.MonthRepeat;

			Settings.Instance.ModalEditor.GuestsCheckbox = main.editorControls.checkBoxGuestsEditor.Checked;
			Settings.Instance.ModalEditor.EditGuestsMethod = Enums.GetEnumValue<AddRemove>(main.editorControls.comboBoxGuestsAddRemove.SelectedItem, true);
			// The guest email text is saved exactly as typed.
			Settings.Instance.ModalEditor.EditGuestsEmail = main.editorControls.waterMarkTextBoxGuestEmails.Text;

			Settings.Instance.ModalEditor.RemindersCheckbox = main.editorControls.checkBoxRemindersEditor.Checked;
			Settings.Instance.ModalEditor.EditReminderMethod = Enums.GetEnumValue<AddRemove>(main.editorControls.comboBoxReminderAddRemove.SelectedItem, true);
			Settings.Instance.ModalEditor.AddReminderType = Enums.GetEnumValue<ReminderType>(main.editorControls.comboBoxAddRemindersTypeSelector.SelectedItem, true);
			// The reminder time is truncated to int, the same as the other numeric pickers.
			Settings.Instance.ModalEditor.AddReminderTime = (int)main.editorControls.numericUpDownAddReminder.Value;
			Settings.Instance.ModalEditor.AddReminderTimeType = Enums.GetEnumValue<TimeType>(main.editorControls.comboBoxTimeTypePicker3.SelectedItem, true);
			Settings.Instance.ModalEditor.RemoveReminderType = Enums.GetEnumValue<ReminderType>(main.editorControls.comboBoxRemoveRemindersTypeSelector.SelectedItem, true);

			Settings.Instance.ModalEditor.VisibilityCheckbox = main.editorControls.checkBoxVisibilityEditor.Checked;
			Settings.Instance.ModalEditor.VisibilityType = Enums.GetEnumValue<CalendarVisibility>(main.editorControls.comboBoxVisibilitySelector.SelectedItem, true);

			Settings.Instance.ModalEditor.AvailabilityCheckbox = main.editorControls.checkBoxTransparencyEditor.Checked;
			Settings.Instance.ModalEditor.AvailabilityType = Enums.GetEnumValue<Availability>(main.editorControls.comboBoxTransparencySelector.SelectedItem, true);

			Settings.Instance.ModalEditor.ColorCheckbox = main.editorControls.checkBoxColorEditor.Checked;
			// The first color item is treated as "no color" and stored as null, as is no
			// selection. Any other item stores its Hex string, which restore matches against each
			// item's Hex.
			if (main.editorControls.comboBoxColorSelector.SelectedIndex == 0 || main.editorControls.comboBoxColorSelector.SelectedIndex == -1)
				Settings.Instance.ModalEditor.Color = null;
			else
				Settings.Instance.ModalEditor.Color = (main.editorControls.comboBoxColorSelector.SelectedItem as Base.EventColor).Hex;

			// The conferencing fields are saved last, in the same order they are restored.
			Settings.Instance.ModalEditor.ConferencingCheckbox = main.editorControls.checkBoxEditConferencing.Checked;
			Settings.Instance.ModalEditor.ConferencingAddRemove = Enums.GetEnumValue<AddRemove>(main.editorControls.comboBoxConferencingAddRemove.SelectedItem, true);
			Settings.Instance.ModalEditor.ConferencingType = Enums.GetEnumValue<ConferencingType>(main.editorControls.comboBoxConferencingType.SelectedItem, true);
			Settings.Instance.ModalEditor.OverwriteExistingConferencing = main.editorControls.checkBoxOverwriteExistingConferencing.Checked;
		}
	}
}
