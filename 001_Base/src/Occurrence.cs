using System;

namespace Base
{
    /// <summary>
    /// A date and time at which an event is to be created, or a date alone when all-day
    /// </summary>
    public class Occurrence
    {
        public Occurrence() { }

        public Occurrence(DateTime dateTime, bool isAllDay)
        {
            DateTime = dateTime;
            IsAllDay = isAllDay;
        }

        public DateTime DateTime { get; }

        public bool IsAllDay { get; }

        public override string ToString()
        {
            return IsAllDay ? DateTime.ToString("D") + " (All day)" : DateTime.ToString("f");
        }
    }
}
