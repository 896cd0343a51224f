/*
 * Defines the Google Calendar event color palette as names, numeric ids and hex codes.
 */
using System.Collections.Generic;

namespace Base
{
    public class EventColor
    {
        public string Name { get; set; }
        public string Hex { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Builds a new list on every call, so changes by a caller do not affect later calls. Ids
        /// run from 0 to 11 in list order. Default has id 0 and a null Hex, so code that renders
        /// colors must handle a missing hex value.
        /// </summary>
        public static List<EventColor> GetGoogleCalendarColors()
        {
            var colors = new List<EventColor>
            {
                new EventColor{Name = "Default", Id = 0, Hex = null},
                new EventColor{Name = "Lavender", Id = 1, Hex = "#7986cb"},
                new EventColor{Name = "Sage", Id = 2, Hex = "#33b679"},
                new EventColor{Name = "Grape", Id = 3, Hex = "#8e24aa"},
                new EventColor{Name = "Flamingo", Id = 4, Hex = "#e67c73"},
                new EventColor{Name = "Banana", Id = 5, Hex = "#f6c026"},
                new EventColor{Name = "Tangerine", Id = 6, Hex = "#f5511d"},
                new EventColor{Name = "Peacock", Id = 7, Hex = "#039be5"},
                new EventColor{Name = "Graphite", Id = 8, Hex = "#616161"},
                new EventColor{Name = "Blueberry", Id = 9, Hex = "#3f51b5"},
                new EventColor{Name = "Basil", Id = 10, Hex = "#0b8043"},
                new EventColor{Name = "Tomato", Id = 11, Hex = "#d60000"}
            };

            return colors;
        }
    }
}
