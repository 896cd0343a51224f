/*
 * Tests the time edits of EventFunctions: moving the start, changing the duration, and changing or
 * removing time zones. Events come from the shared Ev helper, and each test first fixes the shared
 * settings through Use. Successful edits are checked by the shown start and end, with duration
 * edits also checked for exactly one undo instruction. Impossible edits must leave the start and
 * end, or the whole event's JSON, as they were and return null undo instructions.
 */
using System;
using System.Linq;
using Base;
using Google.Apis.Calendar.v3.Data;
using Xunit;
using static Base.Tests.TestSetup;

namespace Base.Tests
{
    public class TimeTests
    {
        /// <summary>
        /// A daily rule whose UNTIL is a UTC instant; with the recurrence-end setting on, moving
        /// the start must move UNTIL by the same span.
        /// </summary>
        private const string Daily = "RRULE:FREQ=DAILY;UNTIL=20260130T090000Z";

        /// <summary>
        /// In the second row, Monday 09:00 one business day earlier is Friday 09:00, three calendar
        /// days back, so UNTIL goes from the 30th to the 27th at the same hour. In the fourth row
        /// the start moves 7 days while the kept end stays put, and UNTIL still moves 7 days.
        /// </summary>
        [Theory]
        // by hours: start, end and UNTIL move 2 hours
        [InlineData("2026-01-05 09:00", "2026-01-05 10:00", 2, EarlierLater.Later, TimeType.Hours, false, false, "2026-01-05 11:00", "2026-01-05 12:00", "20260130T110000Z")]
        // a Monday one business day earlier is the Friday before: UNTIL moves with it, 3 days
        [InlineData("2026-01-05 09:00", "2026-01-05 10:00", 1, EarlierLater.Earlier, TimeType.Days, true, false, "2026-01-02 09:00", "2026-01-02 10:00", "20260127T090000Z")]
        // an all-day Friday one business day later is the Monday after and still spans one day
        [InlineData("2026-01-09", "2026-01-10", 1, EarlierLater.Later, TimeType.Days, true, false, "2026-01-12", "2026-01-13", "20260202T090000Z")]
        // a week is 7 days; the end is kept
        [InlineData("2026-01-05 09:00", "2026-01-20 10:00", 1, EarlierLater.Later, TimeType.Weeks, false, true, "2026-01-12 09:00", "2026-01-20 10:00", "20260206T090000Z")]
        public void StartMovesWithRecurrenceEnd(string start, string end, decimal amount, EarlierLater direction, TimeType unit, bool businessDays, bool retainEnd,
            string newStart, string newEnd, string newUntil)
        {
            Use(businessDays: businessDays, adjustUntil: true);
            var e = Ev(start, end);
            e.Recurrence = new[] { Daily };
            EventFunctions.ChangeStartTime(e, amount, direction, unit, retainEnd);
            Assert.Equal((newStart, newEnd), (Show(e.Start), Show(e.End)));
            Assert.Equal("RRULE:FREQ=DAILY;UNTIL=" + newUntil, e.Recurrence.Single());
        }

        /// <summary>
        /// Three moves the edit refuses. Months cannot be counted in business days, and an all-day
        /// event cannot move by hours. Also, 09:00 plus 2 hours is 11:00, which would fall after a
        /// kept 10:00 end.
        /// </summary>
        [Theory]
        [InlineData("2026-01-05 09:00", "2026-01-05 10:00", TimeType.Months, true, false)] // business days by months
        [InlineData("2026-01-05", "2026-01-06", TimeType.Hours, false, false)]            // all-day by hours
        [InlineData("2026-01-05 09:00", "2026-01-05 10:00", TimeType.Hours, false, true)]  // kept end would come before the start
        public void ImpossibleMovesLeaveEventAsItWas(string start, string end, TimeType unit, bool businessDays, bool retainEnd)
        {
            Use(businessDays: businessDays);
            var e = Ev(start, end);
            var result = EventFunctions.ChangeStartTime(e, 2, EarlierLater.Later, unit, retainEnd);
            Assert.Equal((start, end), (Show(e.Start), Show(e.End)));
            Assert.Null(result.UndoInstructions);
        }

        /// <summary>
        /// The timed event starts as one hour from 09:00 and the all-day one as a single day.
        /// "longer" adds 30 minutes, or a week for all-day (end 6th plus 7 is the 13th). "specific"
        /// sets 2 hours, or 48 hours, which an all-day event takes as two days. "times" sets 13:00
        /// to 15:30 on the start's date, turning an all-day event into a timed one. "all-day" makes
        /// the timed event a one-day all-day event.
        /// </summary>
        [Theory]
        [InlineData("longer", false, "2026-01-05 09:00", "2026-01-05 10:30")]
        [InlineData("longer", true, "2026-01-05", "2026-01-13")] // all-day: 1 week
        [InlineData("specific", false, "2026-01-05 09:00", "2026-01-05 11:00")]
        [InlineData("specific", true, "2026-01-05", "2026-01-07")] // all-day: 48 hours
        [InlineData("times", false, "2026-01-05 13:00", "2026-01-05 15:30")]
        [InlineData("times", true, "2026-01-05 13:00", "2026-01-05 15:30")]
        [InlineData("all-day", false, "2026-01-05", "2026-01-06")]
        public void DurationChangesInEachForm(string form, bool allDay, string newStart, string newEnd)
        {
            Use();
            var e = allDay ? Ev("2026-01-05", "2026-01-06") : Ev("2026-01-05 09:00", "2026-01-05 10:00");
            var result = form switch
            {
                "longer" => allDay ? EventFunctions.ChangeDuration(e, 1, LongerShorter.Longer, TimeType.Weeks) : EventFunctions.ChangeDuration(e, 30, LongerShorter.Longer, TimeType.Minutes),
                "specific" => EventFunctions.ChangeDuration(e, allDay ? 48 : 2, TimeType.Hours),
                "times" => EventFunctions.ChangeDuration(e, new DateTime(1, 1, 1, 13, 0, 0), new DateTime(1, 1, 1, 15, 30, 0), Cal),
                _ => EventFunctions.ChangeDurationToAllDay(e, Cal)
            };
            Assert.Equal((newStart, newEnd), (Show(e.Start), Show(e.End)));
            Assert.Single(result.UndoInstructions);
        }

        [Fact]
        public void SpecificTimesAreTakenInTheCalendarZone()
        {
            // With the calendar as the zone source, 13:00 is read in the calendar's New York zone.
            // The event then holds the matching local time, and the process zone is Berlin, so the
            // expected value is a conversion rather than 13:00.
            Use(zoneSource: TimeZoneSource.Calendar);
            var e = Ev("2026-01-05 09:00", "2026-01-05 10:00");
            EventFunctions.ChangeDuration(e, new DateTime(1, 1, 1, 13, 0, 0), new DateTime(1, 1, 1, 15, 0, 0), Cal);
            var calendarZone = TimeZoneInfo.FindSystemTimeZoneById(Cal.TimeZone);
            Assert.Equal(TimeZoneInfo.ConvertTime(new DateTime(2026, 1, 5, 13, 0, 0), calendarZone, TimeZoneInfo.Local), e.Start.DateTime);
        }

        /// <summary>
        /// 25 hours and 100 minutes are not whole days, so an all-day event cannot take them.
        /// Shortening a one-hour event by 2 hours, or setting a 15:00 to 13:00 pair, would put the
        /// end before the start.
        /// </summary>
        [Theory]
        [InlineData("shorter", false)]   // end would come before the start
        [InlineData("specific 25h", true)] // all-day needs whole days of hours
        [InlineData("specific 100m", true)] // all-day needs whole days of minutes
        [InlineData("times", false)]     // end time before start time
        public void ImpossibleDurationsLeaveEventAsItWas(string form, bool allDay)
        {
            Use();
            var e = allDay ? Ev("2026-01-05", "2026-01-06") : Ev("2026-01-05 09:00", "2026-01-05 10:00");
            // The whole event as JSON with UTC instants, so a change to any field, not only start
            // and end, fails the comparison.
            var before = Json(e);
            var result = form switch
            {
                "shorter" => EventFunctions.ChangeDuration(e, 2, LongerShorter.Shorter, TimeType.Hours),
                "specific 25h" => EventFunctions.ChangeDuration(e, 25, TimeType.Hours),
                "specific 100m" => EventFunctions.ChangeDuration(e, 100, TimeType.Minutes),
                _ => EventFunctions.ChangeDuration(e, new DateTime(1, 1, 1, 15, 0, 0), new DateTime(1, 1, 1, 13, 0, 0), Cal)
            };
            Assert.Equal(before, Json(e));
            Assert.Null(result.UndoInstructions);
        }

        /// <summary>
        /// The shown start is the stored clock time. "global" leaves 12:00, "adjust" moves it 5
        /// hours back to 07:00, and "remove" moves it 14 hours on to 02:00 the next day. A null
        /// newZone means both zones must end up cleared.
        /// </summary>
        [Theory]
        // the times stay the same instants, only the zones change
        [InlineData("global", "Europe/London", "2026-01-15 12:00", "Europe/London")]
        // the times keep their clock time in the new zone: 12:00 New York is 17:00 London, so 5 hours earlier
        [InlineData("adjust", "Europe/London", "2026-01-15 07:00", "Europe/London")]
        // 12:00 in Tokyo becomes 12:00 in the calendar's New York: 14 hours later
        [InlineData("remove", "Asia/Tokyo", "2026-01-16 02:00", null)]
        public void TimeZonesAreChangedOrRemoved(string how, string zone, string newStart, string newZone)
        {
            Use();
            var e = Ev("2026-01-15 12:00", "2026-01-15 13:00", how == "remove" ? zone : "America/New_York");
            if (how == "remove")
                EventFunctions.RemoveTimezones(e, Cal);
            else
                EventFunctions.ChangeTimeZones(e, Timezone.FromId(zone), Timezone.FromId(zone), how == "global", Cal);
            Assert.Equal((newStart, newZone, newZone), (Show(e.Start), e.Start.TimeZone, e.End.TimeZone));
            // Each form must keep the event's one-hour length, measured on the DateTime values.
            Assert.Equal(TimeSpan.FromHours(1), e.End.DateTime - e.Start.DateTime);
        }

        /// <summary>
        /// An all-day event has no zoned times to change. Giving only the start Honolulu's zone
        /// keeps its 12:00 clock time, which is 22:00 UTC, while the end stays 13:00 New York,
        /// which is 18:00 UTC, so the start would fall after the end.
        /// </summary>
        [Theory]
        [InlineData("2026-01-15", "2026-01-16", "Europe/London")]                 // all-day
        [InlineData("2026-01-15 12:00", "2026-01-15 13:00", "Pacific/Honolulu")] // only the start moves, past the end
        public void ImpossibleTimeZoneChangesLeaveEventAsItWas(string start, string end, string startZone)
        {
            Use();
            var e = Ev(start, end, "America/New_York");
            var before = Json(e);
            var result = EventFunctions.ChangeTimeZones(e, Timezone.FromId(startZone), Timezone.FromId("America/New_York"), false, Cal);
            Assert.Equal(before, Json(e));
            Assert.Null(result.UndoInstructions);
        }
    }
}
