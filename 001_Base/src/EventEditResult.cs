using Google.Apis.Calendar.v3.Data;
using System.Collections.Generic;

namespace Base
{
    /// <summary>
    /// What an edit returns: the event as changed and the steps that undo the change
    /// </summary>
    public class EventEditResult
    {
        public Event ResultEvent { get; set; }

        /// <summary>
        /// Id of the event to fetch again when undoing
        /// </summary>
        public string ResultEventId { get; set; }

        public List<UndoInstructions> UndoInstructions { get; set; }

        /// <summary>
        /// Set when the event must not be sent to UpdateEvent afterwards (copy / move)
        /// </summary>
        public bool SkipUpdate { get; set; }
    }
}
