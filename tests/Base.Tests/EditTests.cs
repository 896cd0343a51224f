using System;
using System.Collections.Generic;
using System.Linq;
using Base;
using Google.Apis.Calendar.v3.Data;
using Xunit;
using static Base.Tests.TestSetup;

namespace Base.Tests
{
    public class EditTests
    {
        private static EventEditResult EditText(string field, Event e, string text, AppendReplace how, BeginningEnd? where, string pattern) => field switch
        {
            "title" => EventFunctions.ChangeTitle(e, text, how, where, pattern),
            "location" => EventFunctions.ChangeLocation(e, text, how, where, pattern),
            _ => EventFunctions.ChangeDescription(e, text, how, where, pattern)
        };

        private static string Text(string field, Event e) => field == "title" ? e.Summary : field == "location" ? e.Location : e.Description;

        [Theory]
        [InlineData("title", AppendReplace.AppendTo, BeginningEnd.Beginning, "", false, ">old a.c abc")]
        [InlineData("location", AppendReplace.AppendTo, BeginningEnd.End, "", false, "old a.c abc>")]
        [InlineData("description", AppendReplace.AppendTo, null, "", false, "old a.c abc>")]
        [InlineData("title", AppendReplace.ReplaceAll, null, "", false, ">")]
        [InlineData("location", AppendReplace.ReplacePattern, null, "a.c", false, "old > abc")]
        [InlineData("description", AppendReplace.ReplacePattern, null, "a.c", true, "old > >")]
        public void TextIsAppendedOrReplaced(string field, AppendReplace how, BeginningEnd? where, string pattern, bool regex, string expected)
        {
            Use(regex: regex);
            var e = new Event { Summary = "old a.c abc", Location = "old a.c abc", Description = "old a.c abc" };
            var result = EditText(field, e, ">", how, where, pattern);
            Assert.Equal(expected, Text(field, e));
            Assert.Single(result.UndoInstructions);
        }

        [Theory]
        [InlineData("", false)]  // empty pattern
        [InlineData("(", true)]  // invalid regular expression
        public void BadPatternLeavesTextAndLogsError(string pattern, bool regex)
        {
            Use(regex: regex);
            var errors = Logger.ErrorCount;
            var e = new Event { Summary = "old" };
            var result = EventFunctions.ChangeTitle(e, "x", AppendReplace.ReplacePattern, null, pattern);
            Assert.Equal("old", e.Summary);
            Assert.Null(result.UndoInstructions);
            Assert.Equal(errors + 1, Logger.ErrorCount);
        }

        private static string Reminders(Event e) => string.Join(",", e.Reminders.Overrides.Select(r => r.Method + r.Minutes));

        private static Event WithReminders(params (string method, int minutes)[] reminders)
        {
            var e = Ev("2026-01-05 09:00", "2026-01-05 10:00");
            e.Reminders.Overrides = reminders.Select(r => new EventReminder { Method = r.method, Minutes = r.minutes }).ToList();
            return e;
        }

        [Fact]
        public void AddReminderTurnsCalendarDefaultsIntoOverrides()
        {
            var e = Ev("2026-01-05 09:00", "2026-01-05 10:00");
            e.Reminders.UseDefault = true;
            EventFunctions.AddReminder(e, 1, TimeType.Hours, ReminderType.Email, Cal);
            Assert.False(e.Reminders.UseDefault);
            Assert.Equal("popup10,email60", Reminders(e));
        }

        [Theory]
        [InlineData(5, 10, TimeType.Minutes)] // already at the maximum of 5
        [InlineData(0, 5, TimeType.Weeks)]    // more than 4 weeks ahead
        public void AddReminderRefusesSixthOrTooEarly(int existing, int amount, TimeType interval)
        {
            var e = WithReminders(Enumerable.Range(1, existing).Select(i => ("popup", i)).ToArray());
            var before = Reminders(e);
            var result = EventFunctions.AddReminder(e, amount, interval, ReminderType.Popup, Cal);
            Assert.Equal(before, Reminders(e));
            Assert.Null(result.UndoInstructions);
        }

        [Theory]
        [InlineData("all", ReminderType.Popup, "email30")]
        [InlineData("all", ReminderType.All, "")]
        [InlineData("specific", ReminderType.Popup, "popup10,email30")] // the popup 1 hour before
        [InlineData("specific", ReminderType.All, "popup10,popup60")]   // any type 30 minutes before
        public void RemindersAreRemovedByTypeOrByTime(string which, ReminderType type, string expected)
        {
            var e = WithReminders(("popup", 10), ("email", 30), ("popup", 60));
            if (which == "all")
                EventFunctions.RemoveReminders(e, Cal, type);
            else
                EventFunctions.RemoveSpecificReminder(e, Cal, type, type == ReminderType.All ? 30 : 1, type == ReminderType.All ? TimeType.Minutes : TimeType.Hours);
            Assert.Equal(expected, Reminders(e));
        }

        [Fact]
        public void RemovingFromNoRemindersWarnsAndRecordsNoUndo()
        {
            var warnings = Logger.WarningCount;
            var result = EventFunctions.RemoveReminders(WithReminders(), Cal, ReminderType.All);
            Assert.Null(result.UndoInstructions);
            Assert.Equal(warnings + 1, Logger.WarningCount);
        }

        private static string Guests(Event e) => string.Join(",", e.Attendees.Select(a => a.Email));

        [Fact]
        public void AddGuestsTrimsEmails()
        {
            var e = new Event();
            EventFunctions.AddGuests(e, new List<string> { " ann@x.com ", "bob@x.com" });
            Assert.Equal("ann@x.com,bob@x.com", Guests(e));
        }

        [Theory]
        [InlineData(false, "bob@x.com")]
        [InlineData(true, "ann@x.com,bob@x.com")]
        public void RemoveGuestsMatchesCaseAsAsked(bool caseSensitive, string expected)
        {
            var e = new Event { Attendees = new List<EventAttendee> { new EventAttendee { Email = "ann@x.com" }, new EventAttendee { Email = "bob@x.com" } } };
            EventFunctions.RemoveGuests(e, new List<string> { "ANN@X.COM" }, caseSensitive);
            Assert.Equal(expected, Guests(e));
        }

        [Fact]
        public void RemoveGuestsFromEventWithoutGuestsRecordsNoUndo()
        {
            var e = new Event();
            Assert.Null(EventFunctions.RemoveGuests(e, new List<string> { "ann@x.com" }, false).UndoInstructions);
            Assert.Null(e.Attendees);
        }

        [Theory]
        [InlineData("visibility", false, "private")]
        [InlineData("availability", false, "transparent")] // timed: busy unless set, so Available changes it
        [InlineData("availability", true, "opaque")]       // all-day: available unless set
        [InlineData("colour", false, "5")]
        public void VisibilityAvailabilityAndColourAreSet(string what, bool allDay, string expected)
        {
            var e = allDay ? Ev("2026-01-05", "2026-01-06") : Ev("2026-01-05 09:00", "2026-01-05 10:00");
            e.Visibility = "confidential";
            if (what == "visibility")
                EventFunctions.ChangeVisibility(e, CalendarVisibility.Private);
            else if (what == "availability")
                EventFunctions.ChangeAvailability(e, allDay ? Availability.Busy : Availability.Available);
            else
                EventFunctions.EditColor(e, "5");
            Assert.Equal(expected, what == "visibility" ? e.Visibility : what == "availability" ? e.Transparency : e.ColorId);
        }

        [Theory]
        [InlineData("2026-01-07 09:00", null, "RRULE:FREQ=WEEKLY;BYDAY={DayOfWeek}", "RRULE:FREQ=WEEKLY;BYDAY=WE")]
        [InlineData("2026-01-07 09:00", "RRULE:FREQ=WEEKLY;BYDAY=MO,FR", "RRULE:FREQ=WEEKLY;INTERVAL=2;BYDAY={DayOfWeek}", "RRULE:FREQ=WEEKLY;INTERVAL=2;BYDAY=MO,FR")]
        [InlineData("2026-01-20 09:00", null, "RRULE:FREQ=MONTHLY;BYDAY={DayOfWeekInstance}{DayOfWeek}", "RRULE:FREQ=MONTHLY;BYDAY=3TU")]
        [InlineData("2026-01-29 09:00", null, "RRULE:FREQ=MONTHLY;BYDAY={DayOfWeekInstance}{DayOfWeek}", "RRULE:FREQ=MONTHLY;BYDAY=-1TH")]
        [InlineData("2026-01-07 09:00", "RRULE:FREQ=DAILY", "Never", null)]
        public void RecurrenceIsSetWithDayPlaceholders(string start, string current, string rrule, string expected)
        {
            Use(zoneSource: TimeZoneSource.Calendar);
            var e = Ev(start, start);
            e.Recurrence = current == null ? null : new[] { current };
            EventFunctions.EditEventRecurrence(e, rrule, Cal);
            Assert.Equal(expected, e.Recurrence?.Single());
            Assert.Equal(Cal.TimeZone, e.Start.TimeZone);
        }

        [Fact]
        public void EmptyRecurrenceIsRefused()
        {
            var e = Ev("2026-01-07 09:00", "2026-01-07 10:00");
            e.Recurrence = new[] { "RRULE:FREQ=DAILY" };
            Assert.Null(EventFunctions.EditEventRecurrence(e, "", Cal).UndoInstructions);
            Assert.Equal("RRULE:FREQ=DAILY", e.Recurrence.Single());
        }

        private static ConferenceData Conference(string type) => type == null ? null
            : new ConferenceData { ConferenceSolution = new ConferenceSolution { Key = new ConferenceSolutionKey { Type = type } } };

        [Theory]
        [InlineData(null, false, "hangoutsMeet")]
        [InlineData("eventHangout", false, null)] // kept: no create request, nothing to undo
        [InlineData("eventHangout", true, "hangoutsMeet")]
        public void ConferencingIsAddedUnlessKept(string current, bool overwrite, string requested)
        {
            var e = new Event { ConferenceData = Conference(current) };
            var result = EventFunctions.SetConferencing(e, ConferencingType.HangoutsMeet, overwrite);
            Assert.Equal(requested, e.ConferenceData?.CreateRequest?.ConferenceSolutionKey.Type);
            Assert.Equal(requested == null, result.UndoInstructions.Single() == null);
        }

        [Fact]
        public void RemovedConferencingComesBackOnUndo()
        {
            var e = new Event { ConferenceData = Conference("eventHangout") };
            var result = EventFunctions.RemoveConferencing(e);
            Assert.Null(e.ConferenceData);
            result.UndoInstructions.Single().UndoEventChange(e);
            Assert.Equal("eventHangout", e.ConferenceData.CreateRequest.ConferenceSolutionKey.Type);
        }
    }
}
