/*
 * Backs a dialog that edits one recurrence rule and returns it as RRULE text. The constructor can
 * parse an incoming rule with Ical.Net and copy its frequency, interval, weekdays and end into the
 * bindable properties. Ok checks the input, then ParseRRULE rebuilds the text from those
 * properties and stores it in RRULE before CloseDialog is called; Cancel only calls CloseDialog.
 * Daily, yearly and plain weekly rules are built in the shared Pattern and serialized by Ical.Net.
 * Monthly rules and weekly rules that use the event's weekday are assembled as text with
 * placeholder tokens in place of concrete days.
 */
using Base;
using Ical.Net.DataTypes;
using System;
using System.Linq;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class RecurrenceEditorViewModel : BaseViewModel
    {
        /// <summary>
        /// Tokens written into BYDAY in place of a weekday and its instance within the month.
        /// Pattern.ByDay holds WeekDay objects and cannot carry them, so every rule that uses them
        /// is built by string concatenation.
        /// </summary>
        private const string DAYOFWEEK_VARIABLE = "{DayOfWeek}";
        private const string DAYOFWEEKINSTANCE_VARIABLE = "{DayOfWeekInstance}";

        private RepeatMethod repeatMethod;
        private RecurrenceEnd recurrenceEnd;
        /// <summary>
        /// Starts at 1, which ParseRRULE treats as the default and omits; only values above 1
        /// produce INTERVAL.
        /// </summary>
        private int repeatEvery = 1;

        private bool sunday;
        private bool monday;
        private bool tuesday;
        private bool wednesday;
        private bool thursday;
        private bool friday;
        private bool saturday;

        private bool eventWeekdays;

        /// <summary>
        /// Both end values keep these defaults when a parsed rule lacks them, and are ignored
        /// unless RecurrenceEnd selects them.
        /// </summary>
        private int recurrenceEndCount = 1;
        private DateTime recurrenceEndDate = DateTime.Today;

        private MonthRepeat monthRepeat;

        /// <summary>
        /// ParseRRULE replaces this with a fresh pattern on every call. For monthly and placeholder
        /// weekly rules it stays empty, because those are built only as text.
        /// </summary>
        public RecurrencePattern Pattern { get; set; } = new RecurrencePattern();

        /// <summary>
        /// RRULEOverride becomes RRULE, as if OK had given it. A non-empty one is also parsed and
        /// shown in the UI. With an empty or null one, every field keeps its default.
        /// </summary>
        public RecurrenceEditorViewModel(string RRULEOverride = "", MonthRepeat monthRepeat = MonthRepeat.ByDayOfMonth)
        {
            // Cancel never touches RRULE, so after Cancel it still holds this override.
            RRULE = RRULEOverride;
            MonthRepeat = monthRepeat;
            if (!string.IsNullOrEmpty(RRULEOverride))
            {
                Pattern = new RecurrencePattern(RRULEOverride);
                UpdateUIWithRecurrencePattern(Pattern);
                // The pattern drops the placeholder, so the text tells whether it was chosen.
                EventWeekdays = RepeatMethod == RepeatMethod.Weekly && RRULEOverride.Contains(DAYOFWEEK_VARIABLE);
            }
        }

        /// <summary>
        /// After Ok this is "Never" for a non-repeating choice, and otherwise text starting with
        /// "RRULE:".
        /// </summary>
        public string RRULE { get; set; }

        /// <summary>
        /// Set by whoever shows the dialog; it is invoked with the null-conditional operator, so Ok
        /// and Cancel do nothing visible when it is unset.
        /// </summary>
        public Action<BECEDialogResult> CloseDialog { get; set; }

        public RepeatMethod RepeatMethod
        {
            get { return repeatMethod; }
            set
            {
                repeatMethod = value;
                FirePropertyChanged(nameof(RepeatMethod));
            }
        }

        public int RepeatEvery
        {
            get { return repeatEvery; }
            set
            {
                repeatEvery = value;
                FirePropertyChanged(nameof(RepeatEvery));
            }
        }

        public RecurrenceEnd RecurrenceEnd
        {
            get { return recurrenceEnd; }
            set
            {
                recurrenceEnd = value;
                FirePropertyChanged(nameof(RecurrenceEnd));
            }
        }

        public int RecurrenceEndCount
        {
            get { return recurrenceEndCount; }
            set
            {
                recurrenceEndCount = value;
                FirePropertyChanged(nameof(RecurrenceEndCount));
            }
        }

        public DateTime RecurrenceEndDate
        {
            get { return recurrenceEndDate; }
            set
            {
                recurrenceEndDate = value;
                FirePropertyChanged(nameof(RecurrenceEndDate));
            }
        }

        #region Weekday selection properties

        public bool Sunday
        {
            get { return sunday; }
            set
            {
                sunday = value;
                FirePropertyChanged(nameof(Sunday));
            }
        }

        public bool Monday
        {
            get { return monday; }
            set
            {
                monday = value;
                FirePropertyChanged(nameof(Monday));
            }
        }

        public bool Tuesday
        {
            get { return tuesday; }
            set
            {
                tuesday = value;
                FirePropertyChanged(nameof(Tuesday));
            }
        }

        public bool Wednesday
        {
            get { return wednesday; }
            set
            {
                wednesday = value;
                FirePropertyChanged(nameof(Wednesday));
            }
        }

        public bool Thursday
        {
            get { return thursday; }
            set
            {
                thursday = value;
                FirePropertyChanged(nameof(Thursday));
            }
        }

        public bool Friday
        {
            get { return friday; }
            set
            {
                friday = value;
                FirePropertyChanged(nameof(Friday));
            }
        }

        public bool Saturday
        {
            get { return saturday; }
            set
            {
                saturday = value;
                FirePropertyChanged(nameof(Saturday));
            }
        }

        public bool EventWeekdays
        {
            get { return eventWeekdays; }
            set
            {
                eventWeekdays = value;
                FirePropertyChanged(nameof(EventWeekdays));
            }
        }

        public MonthRepeat MonthRepeat
        {
            get { return monthRepeat; }
            set
            {
                monthRepeat = value;
                FirePropertyChanged(nameof(MonthRepeat));
            }
        }

        #endregion

        #region Button commands

        /// <summary>
        /// On failed validation RRULE stays unchanged and the dialog stays open; IsValidRecurrence
        /// has already shown the message.
        /// </summary>
        public void Ok()
        {
            if (!IsValidRecurrence())
                return;

            RRULE = ParseRRULE();
            CloseDialog?.Invoke(BECEDialogResult.OK);
        }

        public void Cancel()
        {
            CloseDialog?.Invoke(BECEDialogResult.Cancel);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The only rule checked: weekly needs either the event-weekday option or at least one
        /// ticked day. Every other repeat method passes.
        /// </summary>
        private bool IsValidRecurrence()
        {
            bool isValid = true;

            if (RepeatMethod == RepeatMethod.Weekly &&
                !EventWeekdays &&
                !Sunday && !Monday &&
                !Tuesday && !Wednesday &&
                !Thursday && !Friday &&
                !Saturday)
            {
                Logger.LogWarning("RRULE is invalid (reason: weekly selected, but no weekdays)");
                CommonBase.DialogManager.Show("To repeat weekly, some weekdays must be selected");
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Parse the settings and outputs RRULE string
        /// </summary>
        /// <returns>The RRULE string</returns>
        private string ParseRRULE()
        {
            Logger.Log("Interpreting RRULE");

            // A new pattern is needed because the weekly branch adds to ByDay; reusing the old one
            // after a second Ok would keep the previous days.
            Pattern = new RecurrencePattern();

            // Hand-built branches append fields to this prefix, while branches that use
            // Pattern.ToString() overwrite the whole string.
            string result = "RRULE:";

            switch (RepeatMethod)
            {
                case RepeatMethod.DoesNotRepeat:
                    // A marker rather than an RRULE; the prefix check at the end leaves it alone.
                    result = "Never";
                    break;

                #region Daily repeater

                case RepeatMethod.Daily:
                    Pattern.Frequency = FrequencyType.Daily;

                    // At most one of COUNT and UNTIL is set; NoEndDate sets neither, so the rule
                    // has no end.
                    if (RecurrenceEnd == RecurrenceEnd.AfterNumberOfOccurances)
                    {
                        Pattern.Count = RecurrenceEndCount;
                    }
                    else if (RecurrenceEnd == RecurrenceEnd.InvidualEndDate)
                    {
                        // UNTIL is stored converted to UTC; UpdateUIWithRecurrencePattern turns it
                        // back with ToLocalTime when a rule is loaded.
                        Pattern.Until = Timezone.ConvertTimeToUtc(RecurrenceEndDate);
                    }

                    if (RepeatEvery > 1)
                    {
                        Pattern.Interval = RepeatEvery;
                    }

                    // Whether Ical.Net's text carries the "RRULE:" prefix doesn't matter here,
                    // since the check below adds it when it is absent.
                    result = Pattern.ToString();
                    #endregion

                    break;

                #region Weekly repeater

                case RepeatMethod.Weekly:

                    // Appends COUNT or UNTIL, then INTERVAL, each ending in ";", in the same order
                    // as the monthly branch. It closes over result, so it must run after the FREQ
                    // and BYDAY part is written.
                    void AppendRecurrenceEnd()
                    {
                        if (RecurrenceEnd == RecurrenceEnd.AfterNumberOfOccurances)
                        {
                            result += $"COUNT={RecurrenceEndCount};";
                        }
                        else if (RecurrenceEnd == RecurrenceEnd.InvidualEndDate)
                        {
                            // The custom format yields a basic-form timestamp; "T" and "Z" are not
                            // format specifiers and are copied literally.
                            result += $"UNTIL={Timezone.ConvertTimeToUtc(RecurrenceEndDate):yyyyMMddTHHmmssZ};";
                        }

                        if (RepeatEvery > 1)
                        {
                            result += $"INTERVAL={RepeatEvery};";
                        }
                    }

                    // Weekly on the event's own weekday. With a count of 5 and RepeatEvery 2 this
                    // yields "RRULE:FREQ=WEEKLY;BYDAY={DayOfWeek};COUNT=5;INTERVAL=2;", and
                    // Pattern stays empty.
                    if (EventWeekdays)
                    {
                        result += $@"FREQ=WEEKLY;BYDAY={DAYOFWEEK_VARIABLE};";

                        AppendRecurrenceEnd();
                    }
                    else
                    {
                        Pattern.Frequency = FrequencyType.Weekly;

                        // Days are added in a fixed Sunday-to-Saturday order, whatever order the
                        // user ticked them in.
                        if (Sunday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Sunday));
                        }
                        if (Monday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Monday));
                        }
                        if (Tuesday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Tuesday));
                        }
                        if (Wednesday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Wednesday));
                        }
                        if (Thursday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Thursday));
                        }
                        if (Friday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Friday));
                        }
                        if (Saturday)
                        {
                            Pattern.ByDay.Add(new WeekDay(DayOfWeek.Saturday));
                        }

                        if (RecurrenceEnd == RecurrenceEnd.AfterNumberOfOccurances)
                        {
                            Pattern.Count = RecurrenceEndCount;
                        }
                        else if (RecurrenceEnd == RecurrenceEnd.InvidualEndDate)
                        {
                            Pattern.Until = Timezone.ConvertTimeToUtc(RecurrenceEndDate);
                        }
                        
                        if (RepeatEvery > 1)
                        {
                            Pattern.Interval = RepeatEvery;
                        }

                        result = Pattern.ToString();
                    }
                    #endregion

                    break;

                #region Monthly repeater

                // Monthly is always built by hand. With MonthRepeat.ByDayOfMonth no BYDAY is written, so
                // the rule falls back to the start's day of the month. With Week and a count of 3
                // it gives "RRULE:FREQ=MONTHLY;BYDAY={DayOfWeekInstance}{DayOfWeek};COUNT=3;".
                case RepeatMethod.Monthly:
                    result += "FREQ=MONTHLY;";

                    // Any MonthRepeat value other than Week writes no BYDAY.
                    if (MonthRepeat == MonthRepeat.Week)
                    {
                        result += $"BYDAY={DAYOFWEEKINSTANCE_VARIABLE}{DAYOFWEEK_VARIABLE};";
                    }

                    if (RecurrenceEnd == RecurrenceEnd.AfterNumberOfOccurances)
                    {
                        result += $"COUNT={RecurrenceEndCount};";
                    }
                    else if (RecurrenceEnd == RecurrenceEnd.InvidualEndDate)
                    {
                        result += $"UNTIL={Timezone.ConvertTimeToUtc(RecurrenceEndDate):yyyyMMddTHHmmssZ};";
                    }

                    if (RepeatEvery > 1)
                    {
                        result += $"INTERVAL={RepeatEvery};";
                    }
                    #endregion

                    break;

                #region Yearly repeater

                // Built like the daily rule but with yearly frequency; no BYMONTH or BYMONTHDAY is
                // set.
                case RepeatMethod.Yearly:
                    Pattern.Frequency = FrequencyType.Yearly;

                    if (RecurrenceEnd == RecurrenceEnd.AfterNumberOfOccurances)
                    {
                        Pattern.Count = RecurrenceEndCount;
                    }
                    else if (RecurrenceEnd == RecurrenceEnd.InvidualEndDate)
                    {
                        Pattern.Until = Timezone.ConvertTimeToUtc(RecurrenceEndDate);
                    }

                    if (RepeatEvery > 1)
                    {
                        Pattern.Interval = RepeatEvery;
                    }

                    result = Pattern.ToString();
                    #endregion

                    break;
            }

            // Contains rather than StartsWith: the prefix is added only when neither the
            // hand-built text nor Ical.Net's output already has it.
            if (!result.Contains("RRULE:") &&
                result != "Never")
                result = "RRULE:" + result;

            Logger.Log("Resulting RRULE: " + result);

            return result;
        }

        /// <summary>
        /// Copies a parsed pattern into the properties. Sub-daily and unset frequencies have no
        /// matching choice and map to DoesNotRepeat. Weekday checkboxes are changed only for weekly
        /// rules.
        /// </summary>
        private void UpdateUIWithRecurrencePattern(RecurrencePattern pattern)
        {
            // The interval is copied as the pattern reports it, with no check for values below 1.
            RepeatEvery = pattern.Interval;

            if (pattern.Frequency == FrequencyType.Weekly)
            {
                RepeatMethod = RepeatMethod.Weekly;
                // Only DayOfWeek is compared, so an entry with an offset still ticks its day; for
                // example, a second Monday ticks Monday.
                Sunday =    pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Sunday);
                Monday =    pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Monday);
                Tuesday =   pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Tuesday);
                Wednesday = pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Wednesday);
                Thursday =  pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Thursday);
                Friday =    pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Friday);
                Saturday =  pattern.ByDay.Any(d => d.DayOfWeek == DayOfWeek.Saturday);
            }
            else if (pattern.Frequency == FrequencyType.None ||
                pattern.Frequency == FrequencyType.Secondly ||
                pattern.Frequency == FrequencyType.Minutely ||
                pattern.Frequency == FrequencyType.Hourly)
            {
                RepeatMethod = RepeatMethod.DoesNotRepeat;
            }
            else
            {
                RepeatMethod = pattern.Frequency == FrequencyType.Daily ? RepeatMethod.Daily :
                    pattern.Frequency == FrequencyType.Monthly ? RepeatMethod.Monthly : RepeatMethod.Yearly;
            }
            
            // An unset value keeps its default, so choosing that end later starts from 1 or today.
            // GetRecurrenceEnd decides which one is in effect. UNTIL is UTC and shown local.
            if (pattern.Count != int.MinValue)
                RecurrenceEndCount = pattern.Count;
            if (pattern.Until != DateTime.MinValue)
                RecurrenceEndDate = pattern.Until.ToLocalTime();

            RecurrenceEnd = GetRecurrenceEnd(pattern);
        }

        /// <summary>
        /// Count wins when both Count and UNTIL are present. int.MinValue and DateTime.MinValue are
        /// treated as "not set", matching the checks in UpdateUIWithRecurrencePattern.
        /// </summary>
        private RecurrenceEnd GetRecurrenceEnd(RecurrencePattern pattern)
        {
            if (pattern.Count != int.MinValue)
            {
                return RecurrenceEnd.AfterNumberOfOccurances;
            }
            else if (pattern.Until != DateTime.MinValue)
            {
                return RecurrenceEnd.InvidualEndDate;
            }
            else
            {
                return RecurrenceEnd.NoEndDate;
            }
        }

        #endregion
    }
}
