using System;

namespace Base
{
    /// <summary>
    /// Singleton class that stores states of the ModalCreator, which is designed to control behavior of customized
    /// event creation.
    /// </summary>
    public class ModalCreator
    {
        /// <summary>
        /// Singleton pattern.
        /// </summary>
        private ModalCreator()
        {
            // A fresh instance starts with the creator turned off and every string set to empty
            // rather than null, so readers can use the values without null checks.
            UseModalCreator = false;
            EventTitle = "";
            EventLocation = "";
            EventDescription = "";
            EventDuration = 60;
            IsAllDayEventCheckbox = false;
            // "Default" is a marker meaning the user's own timezone, not a timezone id, so it has
            // to be checked for before any timezone lookup.
            SelectedTimezone = "Default";
            // Read once, when the shared instance is first created. It is not refreshed later, so
            // it can fall behind today's date in a long-running session.
            SingleEventDate = DateTime.Today;
            Rule = "";
            RuleQuantity = 1;
        }

        // Singleton design pattern
        private static ModalCreator instance = null;

        /// <summary>
        /// Singleton instance
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static ModalCreator Instance
        {
            get
            {
                // Created on first access. Every caller gets this one object, so values set in one
                // use of the dialog carry over to the next.
                if (instance == null)
                    instance = new ModalCreator();
                return instance;
            }
        }

        /// <summary>
        /// Indicates whether to use the modal
        /// </summary>
        public bool UseModalCreator { get; set; }

        /// <summary>
        /// Event title
        /// </summary>
        public string EventTitle { get; set; }

        /// <summary>
        /// Event location
        /// </summary>
        public string EventLocation { get; set; }

        /// <summary>
        /// Event description
        /// </summary>
        public string EventDescription { get; set; }

        /// <summary>
        /// Desired event duration in minutes
        /// </summary>
        public int EventDuration { get; set; }

        /// <summary>
        /// Whether the event is all-day
        /// </summary>
        public bool IsAllDayEventCheckbox { get; set; }

        /// <summary>
        /// The selected timezone, "Default" if the user has chosen for the event to use their default timezone
        /// </summary>
        public string SelectedTimezone { get; set; }

        /// <summary>
        /// Event date
        /// </summary>
        public DateTime SingleEventDate { get; set; }

        /// <summary>
        /// Event recurrence rule
        /// </summary>
        public string Rule { get; set; }

        /// <summary>
        /// Number of occurrences the event recurs for, or the until date if using month repeat method
        /// </summary>
        public int RuleQuantity { get; set; }
    }
}
