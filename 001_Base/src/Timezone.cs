using System;
using System.Collections.Generic;
using System.Linq;

namespace Base
{
    /// <summary>
    /// A time zone named by its IANA id (the form Google uses), or the "Default" pseudo-zone that
    /// leaves the choice to the calendar or the computer. Two instances are equal when their Ids are.
    /// </summary>
    public class Timezone
    {
        public const string DefaultId = "Default";

        private readonly TimeZoneInfo info;

        private Timezone(string id, TimeZoneInfo info)
        {
            Id = id;
            this.info = info;
        }

        /// <summary>
        /// The IANA id, or "Default" for the pseudo-zone. This is what the modals save.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// The id written to EventDateTime.TimeZone; null for the Default pseudo-zone.
        /// </summary>
        public string IANA => IsDefault ? null : Id;

        public bool IsDefault => Id == DefaultId;

        public string DisplayName
        {
            get
            {
                if (IsDefault)
                {
                    return DefaultId;
                }

                var offset = info.GetUtcOffset(DateTime.UtcNow);
                return string.Format("(UTC{0}{1:hh\\:mm}) {2}", offset < TimeSpan.Zero ? "-" : "+", offset, Id);
            }
        }

        /// <summary>
        /// The computer's time zone; on Linux and mono its id is the IANA id
        /// </summary>
        public static Timezone Local => new Timezone(TimeZoneInfo.Local.Id, TimeZoneInfo.Local);

        /// <summary>
        /// Returns the zone for an IANA id; "Default", "" and null give the Default pseudo-zone.
        /// Throws TimeZoneNotFoundException for an unknown id.
        /// </summary>
        public static Timezone FromId(string id)
        {
            if (string.IsNullOrEmpty(id) || id == DefaultId)
            {
                return new Timezone(DefaultId, TimeZoneInfo.Local);
            }

            return new Timezone(id, TimeZoneInfo.FindSystemTimeZoneById(id));
        }

        /// <summary>
        /// The list for the time zone pickers: the Default pseudo-zone first, then every zone of
        /// the system by offset (the computer's own zone is added when the system list lacks it).
        /// </summary>
        public static List<Timezone> PopulateTimezones()
        {
            var zones = TimeZoneInfo.GetSystemTimeZones()
                .OrderBy(z => z.BaseUtcOffset)
                .ThenBy(z => z.Id)
                .Select(z => new Timezone(z.Id, z))
                .ToList();

            var local = Local;
            if (!zones.Contains(local))
            {
                zones.Add(local);
            }

            zones.Insert(0, FromId(DefaultId));
            return zones;
        }

        /// <summary>
        /// Converts a wall-clock time in one zone to the wall-clock time in another. The Default
        /// pseudo-zone converts as the computer's zone.
        /// </summary>
        public static DateTime ConvertTime(DateTime time, Timezone from, Timezone to)
        {
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), from.info, to.info);
        }

        /// <summary>
        /// Converts a time of the computer's zone (or a UTC time, unchanged) to UTC
        /// </summary>
        public static DateTime ConvertTimeToUtc(DateTime localTime)
        {
            return TimeZoneInfo.ConvertTimeToUtc(localTime);
        }

        public override bool Equals(object obj)
        {
            return obj is Timezone other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
