using System;

namespace Base
{
    /// <summary>
    /// Singleton class that stores states of the ModalSearch, which is designed to control behavior of customized
    /// event searching.
    /// </summary>
    public class ModalSearch
    {
        /// <summary>
        /// Singleton pattern.
        /// </summary>
        private ModalSearch()
        {
            UseModalSearch = false;
            // Unlike the other dialogs' sections, the query checkbox starts checked, while the
            // query itself is empty.
            SearchCheckbox = true;
            SearchQuery = "";
            StartDateCheckbox = false;
            // Start and end dates are captured once, when the shared instance is created. They
            // only apply when their checkboxes are set.
            StartDate = DateTime.Now;
            EndDateCheckbox = false;
            EndDate = DateTime.Now;
            // The result limit is enabled by default, capping a search at 50 results.
            NumberOfResultsCheckbox = true;
            NumberOfResuls = 50;
        }

        // Singleton design pattern
        private static ModalSearch instance = null;

        /// <summary>
        /// Singleton instance
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static ModalSearch Instance
        {
            get
            {
                if (instance == null)
                    instance = new ModalSearch();
                return instance;
            }
        }

        /// <summary>
        /// Indicates whether to use the modal
        /// </summary>
        public bool UseModalSearch { get; set; }

        /// <summary>
        /// Whether the search checkbox is checked
        /// </summary>
        public bool SearchCheckbox { get; set; }

        /// <summary>
        /// Calendar events search query
        /// </summary>
        public string SearchQuery { get; set; }

        /// <summary>
        /// Whether filtering by start date range is enabled
        /// </summary>
        public bool StartDateCheckbox { get; set; }

        /// <summary>
        /// Search start date
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Whether filtering by end date range is enabled
        /// </summary>
        public bool EndDateCheckbox { get; set; }

        /// <summary>
        /// Search end date
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Whether changing the maximum number of results for search
        /// </summary>
        public bool NumberOfResultsCheckbox { get; set; }

        /// <summary>
        /// Maximum number of results for search
        /// </summary>
        public int NumberOfResuls { get; set; }
    }
}
