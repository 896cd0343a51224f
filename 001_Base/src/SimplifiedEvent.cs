using Google.Apis.Calendar.v3.Data;

namespace Base
{
    /// <summary>
    /// A copy of an event taken before it is inserted or deleted, so an undo can delete or
    /// re-create it later.
    /// </summary>
    public class SimplifiedEvent
    {
        private readonly Event snapshot;
        private readonly string calendarTimeZone;

        public SimplifiedEvent(Event calendarEvent, CalendarListEntry calendar)
        {
            snapshot = calendarEvent.Clone();
            calendarTimeZone = calendar?.TimeZone;
        }

        /// <summary>
        /// A fresh copy of the snapshot. With forCreation the server's identity (ids) is dropped so
        /// an insert makes a new event, and a timed start / end without a zone gets the calendar's
        /// zone (fetched events can lack it, and recurring events need it).
        /// </summary>
        public Event ToEvent(bool forCreation = false)
        {
            var calendarEvent = snapshot.Clone();
            if (forCreation)
            {
                calendarEvent.Id = "";
                calendarEvent.ICalUID = "";
                calendarEvent.RecurringEventId = null;
                calendarEvent.OriginalStartTime = null;
                foreach (var time in new[] { calendarEvent.Start, calendarEvent.End })
                {
                    if (time != null && time.Date == null && time.TimeZone == null)
                    {
                        time.TimeZone = calendarTimeZone;
                    }
                }
            }

            return calendarEvent;
        }
    }
}
