/*
 * Attribute carrying a display name and an Unlisted flag for fields.
 */
using System;

namespace Base
{
    public class DisplayAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Unlisted { get; set; }
    }
}
