using System;

namespace Base
{
    /// <summary>
    /// Singleton class that stores states of the ModalFilter, which is designed to control behavior of customized
    /// event filtering.
    /// </summary>
    public class ModalFilter
    {
        /// <summary>
        /// Singleton pattern.
        /// </summary>
        private ModalFilter()
        {
            // All filters start disabled. Each text filter only takes effect when its own checkbox
            // is set.
            UseModalFilter= false;
            TitleFilter = "";
            TitleFilterCheckbox = false;
            LocationFilter = "";
            LocationFilterCheckbox = false;
            DescriptionFilter = "";
            DescriptionFilterCheckbox = false;
            // Matching is case-insensitive by default. This one setting covers the title, location
            // and description filters.
            CaseSensitiveCheckbox = false;
            TimeRangeCheckbox = false;
            // Both ends read the clock separately, so they begin equal or a few ticks apart, which
            // is an empty range until the user sets one. They are captured only once, when the
            // shared instance is created.
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
            TimeRangeMethod = TimeRangeFilter.StartsWithin;
            DurationCheckbox = false;
            // With the duration filter on, events shorter than 1 minute are excluded by default.
            DurationFilter = 1;
            AllDayCheckbox = false;
            // By default both recurring and non-recurring events are matched, and the two narrower
            // options start off.
            AnyRecurringCheckbox = true;
            RecurringCheckbox = false;
            NonRecurringCheckbox = false;
        }

        // Singleton design pattern
        private static ModalFilter instance = null;

        /// <summary>
        /// Singleton instance
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static ModalFilter Instance
        {
            get
            {
                // Created on first access and shared by all callers, so filter settings carry over
                // between uses.
                if (instance == null)
                    instance = new ModalFilter();
                return instance;
            }
        }

        /// <summary>
        /// Indicates whether to use the modal
        /// </summary>
        public bool UseModalFilter { get; set; }

        /// <summary>
        /// Filter titles using the provided string
        /// </summary>
        public string TitleFilter { get; set; }

        /// <summary>
        /// Whether filtering by title is enabled
        /// </summary>
        public bool TitleFilterCheckbox { get; set; }
        
        /// <summary>
        /// Filter locations using the provided string
        /// </summary>
        public string LocationFilter { get; set; }

        /// <summary>
        /// Whether filtering by location is enabled
        /// </summary>
        public bool LocationFilterCheckbox { get; set; }

        /// <summary>
        /// Filter descriptions using the provided string
        /// </summary>
        public string DescriptionFilter { get; set; }

        /// <summary>
        /// Whether filtering by description is enabled
        /// </summary>
        public bool DescriptionFilterCheckbox { get; set; }

        /// <summary>
        /// Whether the above filter filters are case sensitive
        /// </summary>
        public bool CaseSensitiveCheckbox { get; set; }

        /// <summary>
        /// Whether filtering by time range is enabled
        /// </summary>
        public bool TimeRangeCheckbox { get; set; }

        /// <summary>
        /// Beginning of time range
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// End of time range
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// How events are matched against the time range, e.g. starting within it or lying entirely within it.
        /// </summary>
        public TimeRangeFilter TimeRangeMethod { get; set; }

        /// <summary>
        /// Whether filtering by duration in minutes is enabled
        /// </summary>
        public bool DurationCheckbox { get; set; }

        /// <summary>
        /// Minimum event duration in minutes
        /// </summary>
        public int DurationFilter { get; set; }

        /// <summary>
        /// Whether to filter specifically all-day events only
        /// </summary>
        public bool AllDayCheckbox { get; set; }

        /// <summary>
        /// Whether to filter all recurring and non-recurring events
        /// </summary>
        public bool AnyRecurringCheckbox { get; set; }

        /// <summary>
        /// Whether to filter specifically recurring events only
        /// </summary>
        public bool RecurringCheckbox { get; set; }

        /// <summary>
        /// Whether to filter specifically non-recurring events only
        /// </summary>
        public bool NonRecurringCheckbox { get; set; }
    }
}
