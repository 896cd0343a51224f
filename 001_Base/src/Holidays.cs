using System;

namespace Base
{
    /// <summary>
    /// US holidays, on their calendar dates (no weekend "observed" shift)
    /// </summary>
    public static class Holidays
    {
        public static bool IsNewYearsDay(DateTime date) => date.Month == 1 && date.Day == 1;

        public static bool IsNewYearsEve(DateTime date) => date.Month == 12 && date.Day == 31;

        // 4th Thursday of November
        public static bool IsThanksgivingDay(DateTime date) => date.Month == 11 && date.DayOfWeek == DayOfWeek.Thursday && (date.Day - 1) / 7 == 3;

        public static bool IsDayAfterThanksgiving(DateTime date) => IsThanksgivingDay(date.AddDays(-1));

        public static bool IsChristmasEve(DateTime date) => date.Month == 12 && date.Day == 24;

        public static bool IsChristmasDay(DateTime date) => date.Month == 12 && date.Day == 25;

        public static bool IsFourthOfJuly(DateTime date) => date.Month == 7 && date.Day == 4;

        // 1st Monday of September
        public static bool IsLaborDay(DateTime date) => date.Month == 9 && date.DayOfWeek == DayOfWeek.Monday && date.Day <= 7;

        // Last Monday of May
        public static bool IsMemorialDay(DateTime date) => date.Month == 5 && date.DayOfWeek == DayOfWeek.Monday && date.Day > 24;
    }
}
