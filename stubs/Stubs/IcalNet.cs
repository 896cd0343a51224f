// Stands in for Ical.Net 4 (RecurrencePattern, WeekDay, FrequencyType): only the 5.x line is served,
// which changes these types and rejects the rule text the code passes. Only the members the code calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Ical.Net.DataTypes
{
    // In Ical.Net itself this enum lives in namespace Ical.Net; the callers import only Ical.Net.DataTypes.
    public enum FrequencyType
    {
        None,
        Secondly,
        Minutely,
        Hourly,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    /// <summary>
    /// One RRULE. Count is int.MinValue and Until DateTime.MinValue when unset. Parts not modelled
    /// (BYMONTHDAY, WKST, ...) are kept as written and follow BYDAY in ToString.
    /// </summary>
    public class RecurrencePattern
    {
        private readonly List<string> otherParts = new List<string>();

        public RecurrencePattern()
        {
        }

        /// <summary>
        /// Reads "FREQ=...;..." with or without the "RRULE:" prefix. Text without any NAME=VALUE part
        /// (such as "Never") and BYDAY entries that are no weekday (such as "{DayOfWeek}") are skipped.
        /// </summary>
        public RecurrencePattern(string value)
        {
            if (value.StartsWith("RRULE:", StringComparison.OrdinalIgnoreCase))
                value = value.Substring("RRULE:".Length);

            foreach (string part in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length != 2)
                    continue;

                switch (pair[0].Trim().ToUpperInvariant())
                {
                    case "FREQ":
                        Frequency = (FrequencyType)Enum.Parse(typeof(FrequencyType), pair[1], true);
                        break;
                    case "UNTIL":
                        Until = DateTime.ParseExact(pair[1], new[] { "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd'T'HHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture,
                            pair[1].EndsWith("Z") ? DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal : DateTimeStyles.None);
                        break;
                    case "COUNT":
                        Count = int.Parse(pair[1], CultureInfo.InvariantCulture);
                        break;
                    case "INTERVAL":
                        Interval = int.Parse(pair[1], CultureInfo.InvariantCulture);
                        break;
                    case "BYDAY":
                        ByDay.AddRange(pair[1].Split(',').Select(WeekDay.Parse).Where(d => d != null));
                        break;
                    default:
                        otherParts.Add(part);
                        break;
                }
            }
        }

        public FrequencyType Frequency { get; set; }

        public DateTime Until { get; set; } = DateTime.MinValue;

        public int Count { get; set; } = int.MinValue;

        public int Interval { get; set; } = 1;

        public List<WeekDay> ByDay { get; set; } = new List<WeekDay>();

        /// <summary>
        /// The rule without "RRULE:", e.g. FREQ=WEEKLY;COUNT=4;INTERVAL=2;BYDAY=MO. UNTIL is written in
        /// UTC (a local Until is converted; another is taken as UTC) and wins over COUNT.
        /// </summary>
        public override string ToString()
        {
            var parts = new List<string> { "FREQ=" + Frequency.ToString().ToUpperInvariant() };
            if (Until != DateTime.MinValue)
                parts.Add("UNTIL=" + (Until.Kind == DateTimeKind.Local ? Until.ToUniversalTime() : Until).ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
            else if (Count != int.MinValue)
                parts.Add("COUNT=" + Count.ToString(CultureInfo.InvariantCulture));
            if (Interval != 1)
                parts.Add("INTERVAL=" + Interval.ToString(CultureInfo.InvariantCulture));
            if (ByDay.Count > 0)
                parts.Add("BYDAY=" + string.Join(",", ByDay));
            parts.AddRange(otherParts);
            return string.Join(";", parts);
        }
    }

    /// <summary>
    /// A BYDAY entry: a weekday, with the ordinal of "2TU" or "-1FR" kept for ToString.
    /// </summary>
    public class WeekDay
    {
        private static readonly string[] Codes = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };

        private readonly string offset = "";

        public WeekDay(DayOfWeek day)
        {
            DayOfWeek = day;
        }

        private WeekDay(DayOfWeek day, string offset) : this(day)
        {
            this.offset = offset;
        }

        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Null when the text is no weekday code with an optional signed ordinal.
        /// </summary>
        internal static WeekDay Parse(string text)
        {
            text = text.Trim().ToUpperInvariant();
            int day = text.Length < 2 ? -1 : Array.IndexOf(Codes, text.Substring(text.Length - 2));
            string offset = day < 0 ? "" : text.Substring(0, text.Length - 2);
            if (day < 0 || (offset.Length > 0 && !int.TryParse(offset, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _)))
                return null;
            return new WeekDay((DayOfWeek)day, offset);
        }

        public override string ToString()
        {
            return offset + Codes[(int)DayOfWeek];
        }
    }
}
