/*
 * Moves the editor tab's form state between three places: built-in defaults (ResetEditor), the
 * stored Settings.Instance.ModalEditor object (RestoreModal), and back into that object
 * (SaveModal). All three walk the same sections in the same order: title, location, description,
 * copy/move, duration, timezone, delete, recurrence, guests, reminders, visibility, availability,
 * color and conferencing. A field added to one method therefore needs matching lines in the other
 * two. Stored calendars, timezones and colors are kept as id or hex strings and are mapped back to
 * items in the view model's lists when restored.
 */
using System;
using System.Linq;
using Avalonia.Controls;

namespace Bulk_Edit_Calendar_Events_WPF
{
    public static class ModalEditorHelper
    {
        /// <summary>
        /// Turns off every section's Use...Editor flag, sets text fields to null, sets selector
        /// indexes to 0 and sets amounts to 1. CopyMoveCalendars, Timezones and Colors are indexed
        /// at [0], so each must hold at least one item before this is called.
        /// </summary>
        public static void ResetEditor(ViewModels.EditorTabViewModel editorTabVM)
        {
            editorTabVM.UseTitleEditor = false;
            // Text is cleared to null rather than "", which is also what SaveModal stores for an
            // empty box.
            editorTabVM.Title = null;
            // Append/replace and method fields are selection indexes; 0 picks the first choice.
            editorTabVM.TitleAppendReplace = 0;
            editorTabVM.TitleAppendMethod = 0;
            editorTabVM.TitleReplacePattern = null;

            editorTabVM.UseLocationEditor = false;
            editorTabVM.Location = null;
            editorTabVM.LocationAppendReplace = 0;
            editorTabVM.LocationAppendMethod = 0;
            editorTabVM.LocationReplacePattern = null;

            editorTabVM.UseDescriptionEditor = false;
            editorTabVM.Description = null;
            editorTabVM.DescriptionAppendReplace = 0;
            editorTabVM.DescriptionAppendMethod = 0;
            editorTabVM.DescriptionReplacePattern = null;

            editorTabVM.UseCopyMoveEditor = false;
            editorTabVM.CopyMove = 0;
            editorTabVM.CopyMoveMethod = 0;
            // Amounts restart at 1 rather than 0, so a re-enabled shift or duration has a nonzero
            // value to start from.
            editorTabVM.CopyMoveAmount = 1;
            editorTabVM.CopyMoveTimeType = 0;
            editorTabVM.CopyMoveEarlierLater = 0;
            editorTabVM.CopyMoveRetainEnd = false;
            // DateTime.Today carries a midnight time of day, so the target date, duration start
            // and duration end all become today at 00:00.
            editorTabVM.CopyMoveTargetDate = DateTime.Today;
            // The first calendar is the default target; RestoreModal falls back to the same item
            // when no calendar id is stored.
            editorTabVM.CopyMoveSelectedCalendar = editorTabVM.CopyMoveCalendars[0];

            editorTabVM.UseDurationEditor = false;
            editorTabVM.ChangeDurationMethod = 0;
            editorTabVM.DurationLongerShorterAmount = 1;
            editorTabVM.DurationLongerShorterTimeType = 0;
            editorTabVM.DurationLongerShorter = 0;
            editorTabVM.DurationSpecificAmount = 1;
            editorTabVM.DurationSpecificTimeType = 0;
            editorTabVM.DurationSpecificAllDay = false;
            editorTabVM.DurationSpecificStartTime = DateTime.Today;
            editorTabVM.DurationSpecificEndTime = DateTime.Today;

            editorTabVM.UseTimezoneEditor = false;
            // Start and end both take the first timezone; RestoreModal looks them up by stored id
            // instead.
            editorTabVM.StartTimezone = editorTabVM.Timezones[0];
            editorTabVM.UseDifferentEndTimezone = false;
            editorTabVM.EndTimezone = editorTabVM.Timezones[0];

            editorTabVM.UseDeleteEditor = false;

            editorTabVM.UseRecurrenceEditor = false;
            // Recurrence state lives in its own view model and is replaced, not edited: here with
            // an empty rule string and month-repeat 0. RestoreModal builds it from the stored
            // RRULE and MonthRepeat instead.
            editorTabVM.RecurrenceEditorViewModel = new ViewModels.RecurrenceEditorViewModel("", 0);

            editorTabVM.UseGuestEditor = false;
            editorTabVM.GuestAddRemove = 0;
            // Guests is a single field, nulled like the text fields; SaveModal stores it as
            // EditGuestsEmail.
            editorTabVM.Guests = null;

            editorTabVM.UseReminderEditor = false;
            editorTabVM.ReminderAddRemove = 0;
            editorTabVM.ReminderType = 0;
            editorTabVM.ReminderAmount = 1;
            editorTabVM.ReminderTimeType = 0;
            editorTabVM.RemoveRemindersType = 0;

            editorTabVM.UseVisibilityEditor = false;
            editorTabVM.Visibility = 0;

            editorTabVM.UseAvailabilityEditor = false;
            editorTabVM.Availability = 0;

            editorTabVM.UseColorEditor = false;
            // Color defaults to the first list entry, while RestoreModal matches by hex and may
            // leave the selection null.
            editorTabVM.SelectedColor = editorTabVM.Colors[0];

            editorTabVM.UseConferencingEditor = false;
            editorTabVM.ConferencingAddRemove = 0;
            editorTabVM.ConferencingType = 0;
            editorTabVM.OverwriteExistingConferencing = false;
        }
        /// <summary>
        /// Copies Settings.Instance.ModalEditor into the tab field for field, using the same pairs
        /// SaveModal writes. Some names differ, for example TitleEditMethod to TitleAppendReplace
        /// and CopyMoveDirection to CopyMoveEarlierLater. UseModalEditor is not read here and
        /// RememberSettings is not set, so the decision to restore is left to the caller.
        /// </summary>
        public static void RestoreModal(ViewModels.EditorTabViewModel editorTabVM)
        {
            // A reference to the shared settings object; this method only reads from it.
            var modal = Base.Settings.Instance.ModalEditor;

            editorTabVM.UseTitleEditor = modal.TitleCheckbox;
            editorTabVM.Title = modal.Title;
            editorTabVM.TitleAppendReplace = modal.TitleEditMethod;
            editorTabVM.TitleAppendMethod = modal.TitleAppendMethod;
            editorTabVM.TitleReplacePattern = modal.TitleReplacePattern;

            editorTabVM.UseLocationEditor = modal.LocationCheckbox;
            editorTabVM.Location = modal.Location;
            editorTabVM.LocationAppendReplace = modal.LocationEditMethod;
            editorTabVM.LocationAppendMethod = modal.LocationAppendMethod;
            editorTabVM.LocationReplacePattern = modal.LocationReplacePattern;

            editorTabVM.UseDescriptionEditor = modal.DescriptionCheckbox;
            editorTabVM.Description = modal.Description;
            editorTabVM.DescriptionAppendReplace = modal.DescriptionEditMethod;
            editorTabVM.DescriptionAppendMethod = modal.DescriptionAppendMethod;
            editorTabVM.DescriptionReplacePattern = modal.DescriptionReplacePattern;

            editorTabVM.UseCopyMoveEditor = modal.CopyMoveCheckbox;
            editorTabVM.CopyMove = modal.CopyMove;
            editorTabVM.CopyMoveMethod = modal.CopyMoveMethod;
            // Numbers are copied as stored, with no clamping, so a stored amount of 0 comes back
            // as 0 even though ResetEditor uses 1.
            editorTabVM.CopyMoveAmount = modal.CopyMoveAmount;
            editorTabVM.CopyMoveTimeType = modal.CopyMoveTimeType;
            editorTabVM.CopyMoveEarlierLater = modal.CopyMoveDirection;
            editorTabVM.CopyMoveRetainEnd = modal.CopyMoveRetainEnd;
            editorTabVM.CopyMoveTargetDate = modal.CopyMoveTargetDate;
            // A null or empty stored id selects the first calendar. A non-empty id with no match
            // leaves the selection null: for a stored "x" with no calendar whose Id is "x",
            // FirstOrDefault returns null. SaveModal then writes that null back through ?.Id.
            editorTabVM.CopyMoveSelectedCalendar = string.IsNullOrEmpty(modal.CopyMoveTargetCalendar) ? editorTabVM.CopyMoveCalendars[0] : editorTabVM.CopyMoveCalendars.FirstOrDefault(c => c.Id == modal.CopyMoveTargetCalendar);

            editorTabVM.UseDurationEditor = modal.DurationCheckbox;
            editorTabVM.ChangeDurationMethod = modal.DurationMethod;
            editorTabVM.DurationLongerShorterAmount = modal.DurationAmount;
            editorTabVM.DurationLongerShorterTimeType = modal.DurationTimeType;
            editorTabVM.DurationLongerShorter = modal.DurationDirection;
            editorTabVM.DurationSpecificAmount = modal.DurationSpecificAmount;
            editorTabVM.DurationSpecificTimeType = modal.DurationSpecificTimeType;
            editorTabVM.DurationSpecificAllDay = modal.DurationAllDayCheckbox;
            editorTabVM.DurationSpecificStartTime = modal.DurationSpecificStart;
            editorTabVM.DurationSpecificEndTime = modal.DurationSpecificEnd;

            editorTabVM.UseTimezoneEditor = modal.TimezoneCheckbox;
            // The stored string goes to Timezone.FromId. SaveModal writes "Default" whenever no
            // timezone was selected, so that value also comes through here.
            editorTabVM.StartTimezone = Base.Timezone.FromId(modal.StartTimezone);
            editorTabVM.UseDifferentEndTimezone = modal.UseDifferentEndTimezone;
            editorTabVM.EndTimezone = Base.Timezone.FromId(modal.EndTimezone);

            editorTabVM.UseDeleteEditor = modal.DeleteCheckbox;

            editorTabVM.UseRecurrenceEditor = modal.RecurrenceCheckbox;
            // A new recurrence view model is built from the stored rule and month-repeat, the same
            // two values SaveModal reads back from it.
            editorTabVM.RecurrenceEditorViewModel = new ViewModels.RecurrenceEditorViewModel(modal.RRULE, modal.MonthRepeat);

            editorTabVM.UseGuestEditor = modal.GuestsCheckbox;
            editorTabVM.GuestAddRemove = modal.EditGuestsMethod;
            editorTabVM.Guests = modal.EditGuestsEmail;

            editorTabVM.UseReminderEditor = modal.RemindersCheckbox;
            editorTabVM.ReminderAddRemove = modal.EditReminderMethod;
            editorTabVM.ReminderType = modal.AddReminderType;
            editorTabVM.ReminderAmount = modal.AddReminderTime;
            editorTabVM.ReminderTimeType = modal.AddReminderTimeType;
            editorTabVM.RemoveRemindersType = modal.RemoveReminderType;

            editorTabVM.UseVisibilityEditor = modal.VisibilityCheckbox;
            editorTabVM.Visibility = modal.VisibilityType;

            editorTabVM.UseAvailabilityEditor = modal.AvailabilityCheckbox;
            editorTabVM.Availability = modal.AvailabilityType;

            editorTabVM.UseColorEditor = modal.ColorCheckbox;
            // Color is matched by hex string; a null or unmatched value leaves SelectedColor null
            // rather than falling back to Colors[0].
            editorTabVM.SelectedColor = editorTabVM.Colors.FirstOrDefault(c => c.Hex == modal.Color);

            editorTabVM.UseConferencingEditor = modal.ConferencingCheckbox;
            editorTabVM.ConferencingAddRemove = modal.ConferencingAddRemove;
            editorTabVM.ConferencingType = modal.ConferencingType;
            editorTabVM.OverwriteExistingConferencing = modal.OverwriteExistingConferencing;
        }
        /// <summary>
        /// Writes the tab's current state into Settings.Instance.ModalEditor in memory only. No
        /// settings save is called here, so writing to disk is up to the caller.
        /// </summary>
        public static void SaveModal(ViewModels.EditorTabViewModel editorTabVM)
        {
            var modal = Base.Settings.Instance.ModalEditor;

            // The only field with no counterpart in RestoreModal; it records whether the user
            // asked for these settings to be remembered.
            modal.UseModalEditor = editorTabVM.RememberSettings;

            modal.TitleCheckbox = editorTabVM.UseTitleEditor;
            modal.Title = editorTabVM.Title;
            modal.TitleEditMethod = editorTabVM.TitleAppendReplace;
            modal.TitleAppendMethod = editorTabVM.TitleAppendMethod;
            modal.TitleReplacePattern = editorTabVM.TitleReplacePattern;

            modal.LocationCheckbox = editorTabVM.UseLocationEditor;
            modal.Location = editorTabVM.Location;
            modal.LocationEditMethod = editorTabVM.LocationAppendReplace;
            modal.LocationAppendMethod = editorTabVM.LocationAppendMethod;
            modal.LocationReplacePattern = editorTabVM.LocationReplacePattern;

            modal.DescriptionCheckbox = editorTabVM.UseDescriptionEditor;
            modal.Description = editorTabVM.Description;
            modal.DescriptionEditMethod = editorTabVM.DescriptionAppendReplace;
            modal.DescriptionAppendMethod = editorTabVM.DescriptionAppendMethod;
            modal.DescriptionReplacePattern = editorTabVM.DescriptionReplacePattern;

            modal.CopyMoveCheckbox = editorTabVM.UseCopyMoveEditor;
            modal.CopyMove = editorTabVM.CopyMove;
            modal.CopyMoveMethod = editorTabVM.CopyMoveMethod;
            modal.CopyMoveAmount = editorTabVM.CopyMoveAmount;
            modal.CopyMoveTimeType = editorTabVM.CopyMoveTimeType;
            modal.CopyMoveDirection = editorTabVM.CopyMoveEarlierLater;
            modal.CopyMoveRetainEnd = editorTabVM.CopyMoveRetainEnd;
            modal.CopyMoveTargetDate = editorTabVM.CopyMoveTargetDate;
            // Only the calendar's Id is kept; with no selection, null is stored, which
            // RestoreModal treats as the first calendar.
            modal.CopyMoveTargetCalendar = editorTabVM.CopyMoveSelectedCalendar?.Id;

            modal.DurationCheckbox = editorTabVM.UseDurationEditor;
            modal.DurationMethod = editorTabVM.ChangeDurationMethod;
            modal.DurationAmount = editorTabVM.DurationLongerShorterAmount;
            modal.DurationTimeType = editorTabVM.DurationLongerShorterTimeType;
            modal.DurationDirection = editorTabVM.DurationLongerShorter;
            modal.DurationSpecificAmount = editorTabVM.DurationSpecificAmount;
            modal.DurationSpecificTimeType = editorTabVM.DurationSpecificTimeType;
            modal.DurationAllDayCheckbox = editorTabVM.DurationSpecificAllDay;
            modal.DurationSpecificStart = editorTabVM.DurationSpecificStartTime;
            modal.DurationSpecificEnd = editorTabVM.DurationSpecificEndTime;

            modal.TimezoneCheckbox = editorTabVM.UseTimezoneEditor;
            // A missing selection is stored as the string "Default", so these two settings never
            // hold null; RestoreModal passes the string to Timezone.FromId.
            modal.StartTimezone = editorTabVM.StartTimezone?.Id ?? "Default";
            modal.UseDifferentEndTimezone = editorTabVM.UseDifferentEndTimezone;
            modal.EndTimezone = editorTabVM.EndTimezone?.Id ?? "Default";

            modal.DeleteCheckbox = editorTabVM.UseDeleteEditor;

            modal.RecurrenceCheckbox = editorTabVM.UseRecurrenceEditor;
            // ResetEditor and RestoreModal both assign a new RecurrenceEditorViewModel, and the
            // rule and month-repeat are read from it here.
            modal.RRULE = editorTabVM.RecurrenceEditorViewModel.RRULE;
            modal.MonthRepeat = editorTabVM.RecurrenceEditorViewModel.MonthRepeat;

            modal.GuestsCheckbox = editorTabVM.UseGuestEditor;
            modal.EditGuestsMethod = editorTabVM.GuestAddRemove;
            modal.EditGuestsEmail = editorTabVM.Guests;

            modal.RemindersCheckbox = editorTabVM.UseReminderEditor;
            modal.EditReminderMethod = editorTabVM.ReminderAddRemove;
            modal.AddReminderType = editorTabVM.ReminderType;
            modal.AddReminderTime = editorTabVM.ReminderAmount;
            modal.AddReminderTimeType = editorTabVM.ReminderTimeType;
            modal.RemoveReminderType = editorTabVM.RemoveRemindersType;

            modal.VisibilityCheckbox = editorTabVM.UseVisibilityEditor;
            modal.VisibilityType = editorTabVM.Visibility;

            modal.AvailabilityCheckbox = editorTabVM.UseAvailabilityEditor;
            modal.AvailabilityType = editorTabVM.Availability;

            modal.ColorCheckbox = editorTabVM.UseColorEditor;
            // The color is stored by its hex string, or as null when nothing is selected;
            // RestoreModal matches on this same Hex value.
            modal.Color = editorTabVM.SelectedColor?.Hex;

            modal.ConferencingCheckbox = editorTabVM.UseConferencingEditor;
            modal.ConferencingAddRemove = editorTabVM.ConferencingAddRemove;
            modal.ConferencingType = editorTabVM.ConferencingType;
            modal.OverwriteExistingConferencing = editorTabVM.OverwriteExistingConferencing;
        }
    }
}
