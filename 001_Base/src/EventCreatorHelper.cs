using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Base
{
    /// <summary>
    /// Creates one event per occurrence in the selected calendar, for the creator tab of both
    /// programs.
    /// </summary>
    public class EventCreatorHelper
    {
        public CalendarListEntry SelectedCalendar { get; set; }

        /// <summary>
        /// Title, location and description may contain {i}, replaced by the event's number (1 for
        /// the first occurrence, 2 for the second, ...).
        /// </summary>
        public string EventTitle { get; set; }
        public string EventLocation { get; set; }
        public string EventDescription { get; set; }

        /// <summary>
        /// Length of each event in minutes; all-day occurrences last their one day instead.
        /// </summary>
        public int EventDuration { get; set; }

        /// <summary>
        /// Zone in which the occurrences' times are meant. The Default pseudo-zone follows
        /// Settings.DefaultTimeZoneSource: the calendar's zone or the computer's.
        /// </summary>
        public Timezone EventTimezone { get; set; }

        /// <summary>
        /// Called once before creating, with the number of events to create.
        /// </summary>
        public Action<int> ResetProgressBar { get; set; }

        /// <summary>
        /// Called after each event, with the progress in percent (0 - 100).
        /// </summary>
        public Action<int> IncrementProgressBar { get; set; }

        /// <summary>
        /// Creates the events on the calling thread (so the classic program's progress callbacks can
        /// reach its form while it waits). An event that fails is logged and the rest are created.
        /// </summary>
        public Task CreateEvents(List<Occurrence> dates)
        {
            Logger.Log("Creating " + dates.Count + " events in calendar " + SelectedCalendar.Summary, "CreateEvents");
            ResetProgressBar?.Invoke(dates.Count);

            var timezone = EventTimezone ?? Timezone.FromId(Timezone.DefaultId);
            if (timezone.IsDefault)
            {
                timezone = Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar ? Timezone.FromId(SelectedCalendar.TimeZone) : Timezone.Local;
            }

            for (var i = 0; i < dates.Count; i++)
            {
                var number = (i + 1).ToString();
                var newEvent = new Event
                {
                    Summary = EventTitle?.Replace("{i}", number),
                    Location = EventLocation?.Replace("{i}", number),
                    Description = EventDescription?.Replace("{i}", number)
                };

                if (dates[i].IsAllDay)
                {
                    newEvent.Start = new EventDateTime { Date = dates[i].DateTime.ToString("yyyy-MM-dd") };
                    newEvent.End = new EventDateTime { Date = dates[i].DateTime.AddDays(1).ToString("yyyy-MM-dd") };
                }
                else
                {
                    // The occurrence is a wall-clock time of the chosen zone; the event holds the
                    // same instant as a time of the computer's zone.
                    var start = Timezone.ConvertTime(dates[i].DateTime, timezone, Timezone.Local);
                    newEvent.Start = new EventDateTime { DateTime = start, TimeZone = timezone.IANA };
                    newEvent.End = new EventDateTime { DateTime = start.AddMinutes(EventDuration), TimeZone = timezone.IANA };
                }

                try
                {
                    EventFunctions.CreateEvent(newEvent, SelectedCalendar);
                }
                catch (Exception ex)
                {
                    Logger.LogError("Could not create event " + number + " (" + dates[i] + "): ", ex, "CreateEvents");
                    Logger.TroublesomeEvents.Add(newEvent);
                }

                IncrementProgressBar?.Invoke((i + 1) * 100 / dates.Count);
            }

            Logger.Log("Finished creating events", "CreateEvents");
            Logger.UpdateLogLocations();
            return Task.CompletedTask;
        }
    }
}
