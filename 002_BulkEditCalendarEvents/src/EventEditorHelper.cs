/*
 * Turns the state of the editor controls into calls of EventFunctions, one public method per
 * editor section. Each method reads its section's controls at call time, maps combo box items to
 * enums with Enums.GetEnumValue, and passes the values on, along with main.SelectedCalendar where
 * the edit needs the calendar. The private Apply is the one place where curEvent is replaced, and
 * it hands the result back unchanged for the caller to collect.
 */
using System.Linq;
using Base;
using Google.Apis.Calendar.v3.Data;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Applies one editor section of main.editorControls to an event. Every method returns null
	/// when its section is unchecked. Otherwise it replaces curEvent with the edited event, so
	/// each section sees the result of the previous one.
	/// </summary>
	public class EventEditorHelper
	{
		// Main is kept instead of its editor controls, because they are created after this helper.
		private readonly Main main;

		public EventEditorHelper(Main main)
		{
			this.main = main;
		}

		private EditorControls Editor => main.editorControls;

		/// <summary>
		/// Whatever event the result carries, including a new copy from a copy or move, becomes
		/// curEvent for the sections that follow.
		/// </summary>
		private static EventEditResult Apply(ref Event curEvent, EventEditResult result)
		{
			curEvent = result.ResultEvent;
			return result;
		}

		public EventEditResult EditTitle(ref Event curEvent)
		{
			if (!Editor.checkBoxTitleEditor.Checked) return null;
			// The text, the append-or-replace choice, the beginning-or-end choice and the replace
			// text go to ChangeTitle in that order; the location and description sections below
			// follow the same pattern with their own controls.
			return Apply(ref curEvent, EventFunctions.ChangeTitle(curEvent, Editor.waterMarkTextBoxTitleEditor.Text, Enums.GetEnumValue<AppendReplace>(Editor.comboBoxTitleAppendReplace.SelectedItem),
				Enums.GetEnumValue<BeginningEnd>(Editor.comboBoxBeginningEndSelector.SelectedItem), Editor.waterMarkTextBoxTitleReplaceText.Text));
		}

		public EventEditResult EditLocation(ref Event curEvent)
		{
			if (!Editor.checkBoxLocationEditor.Checked) return null;
			return Apply(ref curEvent, EventFunctions.ChangeLocation(curEvent, Editor.waterMarkTextBoxLocationEditor.Text, Enums.GetEnumValue<AppendReplace>(Editor.comboBoxLocationAppendReplace.SelectedItem),
				Enums.GetEnumValue<BeginningEnd>(Editor.comboBoxBeginningEndSelector2.SelectedItem), Editor.waterMarkTextBoxLocationReplaceText.Text));
		}

		public EventEditResult EditDescription(ref Event curEvent)
		{
			if (!Editor.checkBoxDescriptionEditor.Checked) return null;
			return Apply(ref curEvent, EventFunctions.ChangeDescription(curEvent, Editor.waterMarkRichTextBoxDescriptionEditor.Text, Enums.GetEnumValue<AppendReplace>(Editor.comboBoxDescriptionAppendReplace.SelectedItem),
				Enums.GetEnumValue<BeginningEnd>(Editor.comboBoxBeginningEndSelector3.SelectedItem), Editor.waterMarkTextBoxDescriptionReplaceText.Text));
		}

		/// <summary>
		/// A move by amount only shifts the start time in place. Every other copy or move creates
		/// or moves the event itself, so its result is flagged SkipUpdate.
		/// </summary>
		public EventEditResult CopyOrMove(ref Event curEvent)
		{
			if (!Editor.checkBoxCopyMoveEditor.Checked) return null;
			// All four choices are read up front, but the amount, the direction and the time unit
			// are used only by the default branch.
			var copyMove = Enums.GetEnumValue<CopyMove>(Editor.comboBoxCopyMoveSelector.SelectedItem);
			var amount = Editor.numericUpDownStartTimePicker.Value;
			var earlierLater = Enums.GetEnumValue<EarlierLater>(Editor.comboBoxEarlierLaterPicker.SelectedItem);
			var timeType = Enums.GetEnumValue<TimeType>(Editor.comboBoxTimeTypePicker.SelectedItem);
			EventEditResult result;
			switch (Enums.GetEnumValue<CopyMoveMethod>(Editor.comboBoxCopyMoveMethod.SelectedItem))
			{
				case CopyMoveMethod.Date:
					// The event keeps its hour and minute on the chosen day.
					var target = Editor.dateTimePickerStartTimeEditor.Value.Date.Add(new System.TimeSpan(curEvent.Start.Value().Hour, curEvent.Start.Value().Minute, 0));
					// For example, an event at 14:30 with 3 June picked goes to 3 June 14:30; the
					// picker's own time of day and the event's seconds are dropped.
					result = EventFunctions.CopyOrMoveEvent(curEvent, copyMove, main.SelectedCalendar, target);
					break;
				case CopyMoveMethod.Calendar:
					// The target calendar is the picker's item as a CalendarListEntry; an item of
					// any other type passes null.
					result = EventFunctions.CopyOrMoveEvent(curEvent, copyMove, main.SelectedCalendar, Editor.comboBoxCopyMoveCalendarSelector.SelectedItem as CalendarListEntry);
					break;
				default:
					// A move by amount edits this event's start and returns straight away, so this
					// is the one path that leaves SkipUpdate unset.
					if (copyMove == CopyMove.Move)
						return Apply(ref curEvent, EventFunctions.ChangeStartTime(curEvent, amount, earlierLater, timeType, Editor.checkBoxStartTimeEditorRetainEndTime.Checked));
					result = EventFunctions.CopyOrMoveEvent(curEvent, copyMove, main.SelectedCalendar, (double)amount, earlierLater, timeType);
					break;
			}
			// Only CopyOrMoveEvent results reach this line; the flag is set on them before Apply
			// hands the new event on.
			result.SkipUpdate = true;
			return Apply(ref curEvent, result);
		}

		/// <summary>
		/// A "Default" zone means the selected calendar's zone or the computer's, per
		/// Settings.DefaultTimeZoneSource. With the calendar as source and only default zones
		/// chosen, the event's own zones are removed instead.
		/// </summary>
		public EventEditResult EditTimezones(ref Event curEvent)
		{
			if (!Editor.checkBoxTimezoneEditor.Checked) return null;
			var start = (Timezone)Editor.comboBoxStartTimezone.SelectedItem;
			// Without a different end zone, the start zone is used for both ends.
			var end = Editor.checkBoxDifferentEnd.Checked ? (Timezone)Editor.comboBoxEndTimezone.SelectedItem : start;
			bool fromCalendar = Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar;
			// Zones are removed only when both ends are Default and the source is the calendar;
			// one explicit zone with one Default falls through to ChangeTimeZones.
			if (fromCalendar && start.IsDefault && end.IsDefault)
				return Apply(ref curEvent, EventFunctions.RemoveTimezones(curEvent, main.SelectedCalendar));
			// Each Default end resolves to this one zone: with the computer as source, a Default
			// start and a chosen end give a start in Timezone.Local and an end in the chosen zone.
			// A calendar with no zone yields the Default pseudo-zone, since FromId maps null to
			// it.
			var defaultZone = fromCalendar ? Timezone.FromId(main.SelectedCalendar.TimeZone) : Timezone.Local;
			return Apply(ref curEvent, EventFunctions.ChangeTimeZones(curEvent, start.IsDefault ? defaultZone : start, end.IsDefault ? defaultZone : end, false, main.SelectedCalendar));
		}

		/// <summary>
		/// All-day wins over the chosen method.
		/// </summary>
		public EventEditResult EditDuration(ref Event curEvent)
		{
			if (!Editor.checkBoxDurationEditor.Checked) return null;
			if (Editor.checkBoxDurationEditorAllDay.Checked)
				return Apply(ref curEvent, EventFunctions.ChangeDurationToAllDay(curEvent, main.SelectedCalendar));
			// Specific sets the length from its own picker and unit, StartEnd takes both dates
			// from the pickers, and the default branch changes the length by an amount, longer or
			// shorter.
			switch (Enums.GetEnumValue<ChangeDurationMethod>(Editor.comboBoxChangeDurationMethod.SelectedItem))
			{
				case ChangeDurationMethod.Specific:
					return Apply(ref curEvent, EventFunctions.ChangeDuration(curEvent, (double)Editor.numericUpDownSpecificDurationPicker.Value, Enums.GetEnumValue<TimeType>(Editor.comboBoxSpecificTimeTypePicker.SelectedItem)));
				case ChangeDurationMethod.StartEnd:
					return Apply(ref curEvent, EventFunctions.ChangeDuration(curEvent, Editor.dateTimePickerDurationStart.Value, Editor.dateTimePickerDurationEnd.Value, main.SelectedCalendar));
				default:
					return Apply(ref curEvent, EventFunctions.ChangeDuration(curEvent, (double)Editor.numericUpDownDurationPicker.Value, Enums.GetEnumValue<LongerShorter>(Editor.comboBoxLongerShorterPicker.SelectedItem),
						Enums.GetEnumValue<TimeType>(Editor.comboBoxTimeTypePicker2.SelectedItem)));
			}
		}

		public EventEditResult EditVisibility(ref Event curEvent)
		{
			if (!Editor.checkBoxVisibilityEditor.Checked) return null;
			return Apply(ref curEvent, EventFunctions.ChangeVisibility(curEvent, Enums.GetEnumValue<CalendarVisibility>(Editor.comboBoxVisibilitySelector.SelectedItem)));
		}

		public EventEditResult EditAvailability(ref Event curEvent)
		{
			if (!Editor.checkBoxTransparencyEditor.Checked) return null;
			return Apply(ref curEvent, EventFunctions.ChangeAvailability(curEvent, Enums.GetEnumValue<Availability>(Editor.comboBoxTransparencySelector.SelectedItem)));
		}

		/// <summary>
		/// The addresses are split on commas, trimmed and de-duplicated.
		/// </summary>
		public EventEditResult EditGuests(ref Event curEvent)
		{
			if (!Editor.checkBoxGuestsEditor.Checked) return null;
			// For example, "a, b,a" gives the two entries "a" and "b".
			var guests = Editor.waterMarkTextBoxGuestEmails.Text.Split(',').Select(g => g.Trim()).Distinct().ToList();
			if (Enums.GetEnumValue<AddRemove>(Editor.comboBoxGuestsAddRemove.SelectedItem) == AddRemove.Add)
				return Apply(ref curEvent, EventFunctions.AddGuests(curEvent, guests));
			return Apply(ref curEvent, EventFunctions.RemoveGuests(curEvent, guests, false));
		}

		public EventEditResult EditReminders(ref Event curEvent)
		{
			if (!Editor.checkBoxRemindersEditor.Checked) return null;
			// Adding passes the amount, the unit and the reminder type; removing passes only a
			// reminder type, and the selected calendar goes with either.
			if (Enums.GetEnumValue<AddRemove>(Editor.comboBoxReminderAddRemove.SelectedItem) == AddRemove.Add)
				return Apply(ref curEvent, EventFunctions.AddReminder(curEvent, Editor.numericUpDownAddReminder.Value, Enums.GetEnumValue<TimeType>(Editor.comboBoxTimeTypePicker3.SelectedItem),
					Enums.GetEnumValue<ReminderType>(Editor.comboBoxAddRemindersTypeSelector.SelectedItem), main.SelectedCalendar));
			return Apply(ref curEvent, EventFunctions.RemoveReminders(curEvent, main.SelectedCalendar, Enums.GetEnumValue<ReminderType>(Editor.comboBoxRemoveRemindersTypeSelector.SelectedItem)));
		}

		public EventEditResult EditRecurrence(ref Event curEvent)
		{
			if (!Editor.checkBoxRecurrenceEditor.Checked) return null;
			// The rule is read from main.RecurrenceEditor as it stands when this section runs.
			return Apply(ref curEvent, EventFunctions.EditEventRecurrence(curEvent, main.RecurrenceEditor.RRULE, main.SelectedCalendar));
		}

		/// <summary>
		/// The first entry is the calendar's default colour, sent as no colour id.
		/// </summary>
		public EventEditResult EditColor(ref Event curEvent)
		{
			if (!Editor.checkBoxColorEditor.Checked) return null;
			var color = Editor.comboBoxColorSelector.SelectedItem as EventColor;
			// SelectedIndex 0, or -1 when nothing is chosen, sends null; any later index sends the
			// item's Id as text.
			return Apply(ref curEvent, EventFunctions.EditColor(curEvent, Editor.comboBoxColorSelector.SelectedIndex <= 0 ? null : color.Id.ToString()));
		}

		public EventEditResult EditConferencing(ref Event curEvent)
		{
			if (!Editor.checkBoxEditConferencing.Checked) return null;
			// Adding passes the conferencing type and the overwrite box's state; removing takes no
			// options.
			if (Enums.GetEnumValue<AddRemove>(Editor.comboBoxConferencingAddRemove.SelectedItem) == AddRemove.Add)
				return Apply(ref curEvent, EventFunctions.SetConferencing(curEvent, Enums.GetEnumValue<ConferencingType>(Editor.comboBoxConferencingType.SelectedItem), Editor.checkBoxOverwriteExistingConferencing.Checked));
			return Apply(ref curEvent, EventFunctions.RemoveConferencing(curEvent));
		}
	}
}
