/*
 * Checks that each edit's undo instructions restore the event, and that settings survive a save
 * and read or are recreated with defaults when their file is missing. The Edits table pairs a
 * maker for the starting event with the edit. The undo test makes two identical events, edits one,
 * applies its undo instructions to a clone and compares both as JSON through the shared helpers.
 * The settings tests write and read the single shared Settings.Instance in the folder CommonBase
 * creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Base;
using Google.Apis.Calendar.v3.Data;
using Xunit;
using static Base.Tests.TestSetup;

namespace Base.Tests
{
    public class UndoSettingsTests
    {
        /// <summary>
        /// A timed 09:00 to 17:00 event, optionally carrying a zone on both start and end.
        /// </summary>
        private static Event Timed(string zone = null) => Ev("2026-01-05 09:00", "2026-01-05 17:00", zone);

        /// <summary>
        /// Sets fields on an event and returns that same event, so a maker stays a single
        /// expression.
        /// </summary>
        private static Event With(Event e, Action<Event> set)
        {
            set(e);
            return e;
        }

        /// <summary>
        /// Builds reminder overrides from method and minutes pairs.
        /// </summary>
        private static List<EventReminder> Reminders(params (string method, int minutes)[] reminders) =>
            reminders.Select(r => new EventReminder { Method = r.method, Minutes = r.minutes }).ToList();

        private static List<EventAttendee> Guests(params string[] emails) => emails.Select(m => new EventAttendee { Email = m }).ToList();

        // Each edit with the event it starts from
        private static readonly Dictionary<string, (Func<Event> make, Func<Event, EventEditResult> edit)> Edits = new Dictionary<string, (Func<Event>, Func<Event, EventEditResult>)>
        {
            // With the regex setting on, the \d+ pattern finds the digit runs "1" and "22" in "a1
            // b22", so undo must bring back the old title. The other rows likewise start from a
            // state the edit actually changes, such as a private event made public or transparent
            // time made busy.
            ["title pattern"] = (() => With(Timed(), e => e.Summary = "a1 b22"), e => EventFunctions.ChangeTitle(e, "#", AppendReplace.ReplacePattern, null, @"\d+")),
            ["move by business days"] = (() => Timed(), e => EventFunctions.ChangeStartTime(e, 1, EarlierLater.Earlier, TimeType.Days, false)),
            ["shorter"] = (() => Timed(), e => EventFunctions.ChangeDuration(e, 45, LongerShorter.Shorter, TimeType.Minutes)),
            ["specific duration"] = (() => Timed(), e => EventFunctions.ChangeDuration(e, 2, TimeType.Hours)),
            ["to all-day"] = (() => Timed(), e => EventFunctions.ChangeDurationToAllDay(e, Cal)),
            ["all-day to times"] = (() => Ev("2026-01-05", "2026-01-06"), e => EventFunctions.ChangeDuration(e, new DateTime(1, 1, 1, 13, 0, 0), new DateTime(1, 1, 1, 15, 0, 0), Cal)),
            ["specific times"] = (() => Timed(), e => EventFunctions.ChangeDuration(e, new DateTime(1, 1, 1, 13, 0, 0), new DateTime(1, 1, 1, 15, 0, 0), Cal)),
            ["adjust time zones"] = (() => Timed("America/New_York"), e => EventFunctions.ChangeTimeZones(e, Timezone.FromId("Asia/Tokyo"), Timezone.FromId("Asia/Tokyo"), false, Cal)),
            ["remove time zones"] = (() => Timed("Asia/Tokyo"), e => EventFunctions.RemoveTimezones(e, Cal)),
            ["colour"] = (() => Timed(), e => EventFunctions.EditColor(e, "5")),
            ["visibility"] = (() => With(Timed(), e => e.Visibility = "private"), e => EventFunctions.ChangeVisibility(e, CalendarVisibility.Public)),
            ["availability"] = (() => With(Timed(), e => e.Transparency = "transparent"), e => EventFunctions.ChangeAvailability(e, Availability.Busy)),
            ["add conferencing"] = (() => Timed(), e => EventFunctions.SetConferencing(e, ConferencingType.HangoutsMeet, false)),
            ["add reminder"] = (() => With(Timed(), e => e.Reminders.Overrides = Reminders(("popup", 10))), e => EventFunctions.AddReminder(e, 1, TimeType.Hours, ReminderType.Email, Cal)),
            ["remove guest"] = (() => With(Timed(), e => e.Attendees = Guests("bob@x.com", "ann@x.com")), e => EventFunctions.RemoveGuests(e, new List<string> { "ann@x.com" }, true)),
            // Undo must take back what the edit did, and only that
            ["remove email reminders"] = (() => With(Timed(), e => e.Reminders.Overrides = Reminders(("popup", 10), ("email", 30))), e => EventFunctions.RemoveReminders(e, Cal, ReminderType.Email)),
            ["remove a reminder that is not there"] = (() => With(Timed(), e => e.Reminders.Overrides = Reminders(("popup", 10))), e => EventFunctions.RemoveSpecificReminder(e, Cal, ReminderType.Popup, 20, TimeType.Minutes)),
            ["remove a reminder of any type"] = (() => With(Timed(), e => e.Reminders.Overrides = Reminders(("email", 30))), e => EventFunctions.RemoveSpecificReminder(e, Cal, ReminderType.All, 30, TimeType.Minutes)),
            ["add a guest whose email is part of another"] = (() => With(Timed(), e => e.Attendees = Guests("joann@x.com")), e => EventFunctions.AddGuests(e, new List<string> { "ann@x.com" })),
            ["recurrence with exceptions"] = (() => With(Timed("America/New_York"), e => e.Recurrence = new[] { "RRULE:FREQ=WEEKLY;BYDAY=MO", "EXDATE;TZID=America/New_York:20260112T090000" }),
                e => EventFunctions.EditEventRecurrence(e, "RRULE:FREQ=DAILY", Cal)),
        };

        /// <summary>
        /// Runs each row of Edits by its key; a row added to the table is tested only once its key
        /// is listed here.
        /// </summary>
        [Theory]
        [InlineData("title pattern")]
        [InlineData("move by business days")]
        [InlineData("shorter")]
        [InlineData("specific duration")]
        [InlineData("to all-day")]
        [InlineData("all-day to times")]
        [InlineData("specific times")]
        [InlineData("adjust time zones")]
        [InlineData("remove time zones")]
        [InlineData("colour")]
        [InlineData("visibility")]
        [InlineData("availability")]
        [InlineData("add conferencing")]
        [InlineData("add reminder")]
        [InlineData("remove guest")]
        [InlineData("remove email reminders")]
        [InlineData("remove a reminder that is not there")]
        [InlineData("remove a reminder of any type")]
        [InlineData("add a guest whose email is part of another")]
        [InlineData("recurrence with exceptions")]
        public void UndoOnTheFetchedEventRestoresIt(string edit)
        {
            // Regex patterns, business-day moves and calendar-zone times are on for every edit, so
            // the title, move and time rows take those paths.
            Use(regex: true, businessDays: true, zoneSource: TimeZoneSource.Calendar);
            // Two separate events from the same maker: one stays untouched as the expected result,
            // the other is edited.
            var original = Edits[edit].make();
            var edited = Edits[edit].make();
            var result = Edits[edit].edit(edited);

            // Undo runs on a clone standing for the event fetched again, not on the edited object
            // itself.
            var fetched = edited.Clone();
            // A null undo list and null entries are skipped, so an edit that returns none passes
            // only if the edited event already equals the original.
            foreach (var undo in result.UndoInstructions?.Where(u => u != null) ?? Enumerable.Empty<UndoInstructions>())
                undo.UndoEventChange(fetched);
            Assert.Equal(Json(original), Json(fetched));
        }

        [Fact]
        public void SettingsSurviveSaveAndRead()
        {
            // Creates the settings folder, which may not exist yet if this test runs first.
            CommonBase.CheckRequiredDirectoriesExist();
            Settings.Instance.UseRegexAsPatternReplace = true;
            Settings.Instance.DefaultTimeZoneSource = TimeZoneSource.Local;
            Settings.Instance.ToolTipVariables = new List<string> { "Id" };
            Settings.Instance.ModalEditor.Title = "saved title";
            Settings.SaveSettings();

            // These values are changed after saving, so the checks below pass only if reading
            // takes them back from the file.
            Settings.Instance.UseRegexAsPatternReplace = false;
            Settings.Instance.ModalEditor.Title = "changed";
            Settings.ReadSettings();

            Assert.True(Settings.Instance.UseRegexAsPatternReplace);
            Assert.Equal(TimeZoneSource.Local, Settings.Instance.DefaultTimeZoneSource);
            Assert.Equal(new[] { "Id" }, Settings.Instance.ToolTipVariables);
            Assert.Equal("saved title", Settings.Instance.ModalEditor.Title);
        }

        [Fact]
        public void MissingSettingsFileGivesDefaultsAndIsWritten()
        {
            CommonBase.CheckRequiredDirectoriesExist();
            var file = Path.Combine(CommonBase.UserSettings, "Settings.xml");
            File.Delete(file);
            // This value is set just before the file-less read, which must reset it to the default
            // and write a new settings file.
            Settings.Instance.UseRegexAsPatternReplace = true;
            Settings.ReadSettings();
            Assert.False(Settings.Instance.UseRegexAsPatternReplace);
            Assert.Equal(new[] { "Title", "Date", "Location", "Description" }, Settings.Instance.ToolTipVariables);
            Assert.True(File.Exists(file));
        }
    }
}
