/*
 * Turns a free-text recurrence rule such as "every other tuesday" into a list of Occurrence dates.
 * ProcessRule normalizes the phrase, stores the "other" and "except holidays" flags in fields and
 * builds a true/false pattern whose length sets how many steps are taken. It then hands off to one
 * CreateDatesFor method chosen by keyword. Each of these walks forward from StartDate, one step
 * per pattern entry, and adds to the shared creationDates list only when the entry is true and the
 * date passes the holiday filter. Set the four public properties before calling ProcessRule, which
 * resets the private fields on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Base
{
    public class CreatorRuleHelper
    {
        /// <summary>
        /// Short and long names alternate, so index / 2 gives the DayOfWeek number (Sunday 0
        /// through Saturday 6). Lookup takes the first entry the phrase contains.
        /// </summary>
        private List<string> daysOfWeekList = new List<string> { "sun", "sunday", "mon", "monday", "tues", "tuesday", "wed", "wednesday", "thurs", "thursday", "fri", "friday", "sat", "saturday" };
        /// <summary>
        /// Builds an alternation of all day names on every read.
        /// </summary>
        private string daysOfWeek { get { return "(" + string.Join("|", daysOfWeekList.ToArray()) + ")"; } }

        /// <summary>
        /// Ordinals 1st to 31st. ProcessRule tests for weekday names first, so 2nd tuesday takes
        /// the weekday path, not this one.
        /// </summary>
        private string daysOfMonth = "(1st|2nd|3rd|4th|5th|2nd|3rd|4th|5th|6th|7th|8th|9th|10th|11th|12th|13th|14th|15th|16th|17th|18th|19th|20th|21st|22nd|23rd|24th|25th|26th|27th|28th|29th|30th|31st)";

        /// <summary>
        /// Both fields are set from the phrase at the start of each ProcessRule call. other is 1
        /// when the phrase contains "other", otherwise 0, and it is added into the step sizes.
        /// </summary>
        private bool exceptHolidays = false;
        private int other = 0;
        /// <summary>
        /// Filled by the CreateDatesFor methods and returned by ProcessRule.
        /// </summary>
        private List<Occurrence> creationDates;

        public string RulePhrase { get; set; }

        /// <summary>
        /// Number of steps, or the number of on/off cycles when the rule contains a pattern.
        /// </summary>
        public int RuleQuantity { get; set; }

        public DateTime StartDate { get; set; }

        public bool CreateAllDayEvents { get; set; }

        /// <summary>
        /// Returns the generated occurrences, or an empty list after showing a message when no rule
        /// form is recognized. Forms are tried in a fixed order: weekday names, day-of-month
        /// ordinals, numeric intervals (min, hour, day, week, month, year), then bare units. So
        /// 2weeks takes the numeric branch before the bare week branch, and a weekday name wins
        /// over any unit.
        /// </summary>
        public List<Occurrence> ProcessRule()
        {
            var result = false;
            var rulePhrase = RulePhrase ?? "";
            creationDates = new List<Occurrence>();

            //prepare rule
            rulePhrase = rulePhrase.Replace(" ", "").Replace("every", "").ToLower();

            result = false;

            // With spaces gone, "except holidays" reads as exceptholidays. Removing it keeps the
            // day inside holiday from triggering the daily rule below.
            other = Regex.Match(rulePhrase, "other").Success ? 1 : 0;
            exceptHolidays = Regex.Match(rulePhrase, "exceptholiday").Success;
            rulePhrase = Regex.Replace(rulePhrase, "exceptholidays?", "");

            // A pattern phrase also carries groups such as 3on2off. Example: every day pattern 3
            // on 2 off with RuleQuantity 2 gives T,T,T,F,F,T,T,T,F,F, which is ten daily steps and
            // six events.
            var isCreationPattern = Regex.Match(rulePhrase, "pattern").Success;

            //Default to true.  If pattern is off, we will do all events
            var pattern = new List<bool>();

            //Create pattern for recurrence.
            if (isCreationPattern)
            {
                // Each match such as 3on adds three true entries and each such as 2off adds two
                // false ones, in the order they appear.
                var daysInPattern = Regex.Match(rulePhrase, @"(\d+on)|(\d+off)");

                while (daysInPattern.Success)
                {
                    if (daysInPattern.Value.Contains("on"))
                    {
                        var numOfDaysOn = Convert.ToInt32(Regex.Match(daysInPattern.Value, @"\d+on").Value.Replace("on", ""));
                        for (var i = 0; i < numOfDaysOn; i++)
                        {
                            pattern.Add(true);
                        }
                    }

                    if (daysInPattern.Value.Contains("off"))
                    {
                        var numOfDaysOff = Convert.ToInt32(Regex.Match(daysInPattern.Value, @"\d+off").Value.Replace("off", ""));
                        for (var i = 0; i < numOfDaysOff; i++)
                        {
                            pattern.Add(false);
                        }
                    }

                    daysInPattern = daysInPattern.NextMatch();
                }

                //multiple pattern by number of iterations
                var bigPattern = new List<bool>();
                // The on/off cycle is repeated RuleQuantity times, so RuleQuantity counts cycles,
                // not events.
                for (var i = 0; i < RuleQuantity; i++)
                {
                    bigPattern.AddRange(pattern);
                }

                pattern = bigPattern;
            }
            else
            {
                // Without a pattern every step creates an event, so RuleQuantity equals the step
                // count.
                for (var i = 0; i < RuleQuantity; i++)
                {
                    pattern.Add(true);
                }
            }

            //Create dates ("month" holds "mon", so it is left out when looking for a weekday)
            if (Regex.Match(rulePhrase.Replace("month", ""), daysOfWeek).Success)
                result = CreateDatesForDaysOfWeek(rulePhrase.Replace("month", ""), pattern);
            else if (Regex.Match(rulePhrase, daysOfMonth).Success)
                result = CreateDatesForDaysOfMonth(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, @"\d+min").Success)
                result = CreateDatesForNumOfMinutes(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, @"\d+hour").Success)
                result = CreateDatesForNumOfHours(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, @"\d+day").Success)
                result = CreateDatesForNumOfDays(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, @"\d+week").Success)
                result = CreateDatesForNumOfWeeks(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, @"\d+month").Success)
                result = CreateDatesForNumOfMonths(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, @"\d+year").Success)
                result = CreateDatesForNumOfYears(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, "hour").Success)
                result = CreateDatesForEveryHour(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, "day").Success)
                result = CreateDatesForEveryDay(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, "week").Success)
                result = CreateDatesForEveryWeek(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, "month").Success)
                result = CreateDatesForEveryMonth(rulePhrase, pattern);
            else if (Regex.Match(rulePhrase, "year").Success)
                result = CreateDatesForEveryYear(rulePhrase, pattern);

            // result stays false only when no keyword above matched; every CreateDatesFor method
            // returns true.
            if (!result)
            {
                CommonBase.DialogManager.Show("Could not process rule. Please refer to the documentation");
                Logger.Log("Problem processing rule: " + RulePhrase, "ProcessRule", false);
                return new List<Occurrence>();
            }

            return creationDates;
        }

        private bool CreateDatesForDaysOfWeek(string rulePhrase, List<bool> pattern)
        {
            // Defaults to Sunday (0), though ProcessRule calls this only after a day name was
            // found.
            var dayOfWeek = 0;

            foreach (var day in daysOfWeekList)
            {
                if (rulePhrase.Contains(day))
                {
                    // Example: wed at index 6 and wednesday at index 7 both give 3 (Wednesday).
                    dayOfWeek = (int)Math.Floor(daysOfWeekList.IndexOf(day) / 2.0);
                    break;
                }
            }

            // An ordinal selects the nth weekday of each month, and 0 means plain weekly stepping.
            // ProcessRule strips "month" first, so first monday of the month arrives as
            // firstmondayofthe.
            var weekDayInMonthNum = 0;
            if (Regex.Match(rulePhrase, @"(1st|first)").Success) weekDayInMonthNum = 1;
            else if (Regex.Match(rulePhrase, @"(2nd|second)").Success) weekDayInMonthNum = 2;
            else if (Regex.Match(rulePhrase, @"(3rd|third)").Success) weekDayInMonthNum = 3;
            else if (Regex.Match(rulePhrase, @"(4th|fourth)").Success) weekDayInMonthNum = 4;
            else if (Regex.Match(rulePhrase, @"(5th|fifth)").Success) weekDayInMonthNum = 5;

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                if (weekDayInMonthNum == 0) //just day of week
                {
                    // Moves forward 0–6 days to the target weekday. From a Wednesday (3) toward
                    // Monday (1) this is (1 - 3 + 7) % 7 = 5 days, and adding 7 keeps the value
                    // non-negative before %.
                    currentDate = currentDate.AddDays(((int)dayOfWeek - (int)currentDate.DayOfWeek + 7) % 7);
                    // A holiday or a false pattern entry creates no event but still uses up its
                    // step.
                    if (!exceptHolidays || !currentDate.IsHoliday())
                        if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
                    // Steps one day past the event so the next search finds the following week.
                    // With "other" it adds 8 days, placing the next match 14 days after this one.
                    currentDate = currentDate.AddDays(1 + 7 * other);
                }
                else
                {
                    // Each step searches currentDate's month. When that month lacks the nth
                    // weekday, such as a 5th Friday, the gap is logged and no event is made, but
                    // the pattern entry is still used up.
                    var dayResult = GetWeekDayInstanceInMonth(currentDate, (int)weekDayInMonthNum, (DayOfWeek)dayOfWeek);
                    if (dayResult != null)
                    {
                        if (!exceptHolidays || !dayResult.Value.IsHoliday())
                            if (pattern[i]) creationDates.Add(new Occurrence(dayResult.Value, CreateAllDayEvents));
                    }
                    else
                        Logger.Log("Could not find a " + weekDayInMonthNum.ToString() + " " + ((DayOfWeek)dayOfWeek).ToString() + " in " + currentDate.ToString("MMMM"), "ExecuteRule", false);

                    // The nth-weekday form advances one calendar month per step.
                    currentDate = currentDate.AddMonths(1);
                }
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForDaysOfMonth(string rulePhrase, List<bool> pattern)
        {
            // Takes the digits of the first ordinal, for example 15th → 15.
            var dayOfMonth = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, daysOfMonth).Value, @"\d{1,2}").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // The day is reduced until DateTime accepts it, so 31st lands on 30 April or on
                // 28/29 February. Each step starts again from the requested day. The first event
                // falls in StartDate's month even if that day has passed. The time of day is kept
                // and seconds are set to 0.
                var daysAdjust = 0;
                while (true)
                {
                    try
                    {
                        currentDate = new DateTime(currentDate.Year, currentDate.Month, dayOfMonth - daysAdjust, currentDate.Hour, currentDate.Minute, 0);
                        break;
                    }
                    catch
                    {
                        daysAdjust++;
                    }
                }

                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));

                // With "other" the step is two months.
                var monthsAdjust = 1 + other;
                currentDate = currentDate.AddMonths(monthsAdjust);
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForNumOfMinutes(string rulePhrase, List<bool> pattern)
        {
            // Numeric forms read the digits before the unit, for example 15min → 15.
            var interval = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, @"\d+min").Value, "\\d+").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // The step is added before the check, so the first event is one interval after
                // StartDate, not at it.
                currentDate = currentDate.AddMinutes(interval);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForNumOfHours(string rulePhrase, List<bool> pattern)
        {
            var interval = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, @"\d+hour").Value, "\\d+").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Works like the minute form, with the interval in hours.
                currentDate = currentDate.AddHours(interval);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForNumOfDays(string rulePhrase, List<bool> pattern)
        {
            var interval = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, @"\d+day").Value, "\\d+").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Works like the minute form, with the interval in days.
                currentDate = currentDate.AddDays(interval);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForNumOfWeeks(string rulePhrase, List<bool> pattern)
        {
            var interval = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, @"\d+week").Value, "\\d+").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Weeks are converted to days: 2weeks → 14 days per step.
                currentDate = currentDate.AddDays(interval * 7);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForNumOfMonths(string rulePhrase, List<bool> pattern)
        {
            var interval = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, @"\d+month").Value, "\\d+").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Each offset is computed from StartDate instead of being chained. A 31 January
                // start with 1month gives 28/29 February and then 31 March, without sticking to
                // the 28th.
                currentDate = StartDate.AddMonths((i + 1) * interval);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForNumOfYears(string rulePhrase, List<bool> pattern)
        {
            var interval = Convert.ToInt32(Regex.Match(Regex.Match(rulePhrase, @"\d+year").Value, "\\d+").Value);

            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Also computed from StartDate, so a 29 February start returns to the 29th in each
                // leap year it reaches.
                currentDate = StartDate.AddYears((i + 1) * interval);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForEveryHour(string rulePhrase, List<bool> pattern)
        {
            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Steps 1 hour, or 2 with "other"; the first event is one step after StartDate.
                currentDate = currentDate.AddHours(1 + other);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForEveryDay(string rulePhrase, List<bool> pattern)
        {
            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Steps 1 day, or 2 with "other"; the first event is one step after StartDate.
                currentDate = currentDate.AddDays(1 + other);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForEveryWeek(string rulePhrase, List<bool> pattern)
        {
            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Steps 7 days, or 14 with "other".
                currentDate = currentDate.AddDays(7 + 7 * other);
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForEveryMonth(string rulePhrase, List<bool> pattern)
        {
            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Offsets are (i + 1) × 1 or 2 months from StartDate, so month-end starts are
                // clamped per step as in the numeric form.
                currentDate = StartDate.AddMonths((i + 1) * (1 + other));
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        private bool CreateDatesForEveryYear(string rulePhrase, List<bool> pattern)
        {
            var currentDate = StartDate;
            for (var i = 0; i < pattern.Count; i++)
            {
                // Offsets are (i + 1) × 1 or 2 years from StartDate, counted the same way as the
                // monthly form.
                currentDate = StartDate.AddYears((i + 1) * (1 + other));
                if (!exceptHolidays || !currentDate.IsHoliday())
                    if (pattern[i]) creationDates.Add(new Occurrence(currentDate, CreateAllDayEvents));
            }

            Logger.Log("Done executing rule", "ExecuteRule", false);
            return true;
        }

        /// <summary>
        /// Returns the requestedInstance-th weekDay in inputDate's month, or null if the month has
        /// fewer. It scans day by day from the 1st to the first match, then jumps 7 days at a time,
        /// and leaving the month returns null. Example: for a month starting on Thursday, the 2nd
        /// Tuesday is found on the 6th (count 1) and then the 13th, which is returned. The result
        /// is at midnight and drops inputDate's time.
        /// </summary>
        private DateTime? GetWeekDayInstanceInMonth(DateTime inputDate, int requestedInstance, DayOfWeek weekDay)
        {
            var outputDate = new DateTime(inputDate.Year, inputDate.Month, 1);

            var inputMonth = inputDate.Month;

            var count = 0;

            for (var index = 1; index <= DateTime.DaysInMonth(inputDate.Year, inputDate.Month); index++)
            {
                if (outputDate.Month != inputMonth)
                {
                    return null;
                }
                else
                {
                    if (outputDate.DayOfWeek == weekDay)
                    {
                        count++;

                        if (count == requestedInstance)
                        {
                            return outputDate;
                        }
                        else
                        {
                            outputDate = outputDate.AddDays(7);
                        }
                    }
                    else
                    {
                        outputDate = outputDate.AddDays(1);
                    }
                }
            }

            return null;
        }
    }
}
