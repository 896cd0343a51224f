using System;
using System.Collections.Generic;

namespace Base
{
    /// <summary>
    /// A model week as exported to / imported from XML: for each weekday the times of its events,
    /// each with a flag that is true for an all-day event.
    /// </summary>
    public class ModelWeek
    {
        public Times Sunday { get; set; }
        public Times Monday { get; set; }
        public Times Tuesday { get; set; }
        public Times Wednesday { get; set; }
        public Times Thursday { get; set; }
        public Times Friday { get; set; }
        public Times Saturday { get; set; }

        public class Times
        {
            public List<SerializableKeyValuePair<DateTime, bool>> ArrayOfKeyValuePair { get; set; }
        }
    }
}
