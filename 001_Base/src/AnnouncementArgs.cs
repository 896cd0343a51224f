/*
 * Carries the message, color, link and optional callback for one announcement.
 */
using System;

namespace Base
{
    public class AnnouncementArgs
    {
        public string Message { get; set; }

        public string Color { get; set; }

        public string Url { get; set; }

        public Action Action { get; set; }
    }
}
