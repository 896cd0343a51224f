using System;

namespace Base
{   
    /// <summary>
    /// Time class so that we can display "All day" in LocalDate/LocalTime instead of DateTime if its All Day
    /// </summary>
    public class Time : Occurrence
    {
        public Time() { }
        /// <summary>
        /// A Time built from a DateTime is never all-day, so ToString shows the clock time.
        /// </summary>
        public Time(DateTime time) : base(time, false) { }
        public Time(DateTime time, bool isAllDay) : base(time, isAllDay) { }

        /// <summary>
        /// Return Time object that is equal to current time
        /// </summary>
        public static Time Now { get { return new Time(DateTime.Now); } }

        /// <summary>
        /// Add minutes to time
        /// </summary>
        /// <param name="minutes">Minutes</param>
        /// <returns>Occurrence</returns>
        public Occurrence AddMinutes(int minutes)
        {
            // Returns a plain Occurrence with all-day forced to false, not a Time, so this class's
            // ToString does not apply to the result.
            return new Occurrence(this.DateTime.AddMinutes(minutes), false);
        }

        /// <summary>
        /// Add hours to time
        /// </summary>
        /// <param name="hours">Hours</param>
        /// <returns>Occurrence</returns>
        public Occurrence AddHours(int hours)
        {
            return new Occurrence(this.DateTime.AddHours(hours), false);
        }

        /// <summary>
        /// Format to string
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // InvariantCulture keeps the AM/PM text the same in every locale, for example 14:05
            // becomes "2:05 PM".
            return IsAllDay ? "All day" : this.DateTime.ToString("h:mm tt", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
