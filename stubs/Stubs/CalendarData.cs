// Stands in for the data classes of Google.Apis.Calendar.v3 (the Google Calendar client library, not
// served here): the members the code uses, under Google's JSON names. Fields not modelled are kept in
// the extension data, so an update (PUT) or a copy sends them back unchanged.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Google.Apis.Calendar.v3.Data
{
    /// <summary>
    /// The library's Event also models creator, organizer, htmlLink, hangoutLink, created, updated
    /// and more. Here those only pass through the private extension data, so code that reads them
    /// gets nothing.
    /// </summary>
    public class Event
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("etag")]
        public string ETag { get; set; }

        [JsonProperty("iCalUID")]
        public string ICalUID { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("summary")]
        public string Summary { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("colorId")]
        public string ColorId { get; set; }

        [JsonProperty("start")]
        public EventDateTime Start { get; set; }

        [JsonProperty("end")]
        public EventDateTime End { get; set; }

        [JsonProperty("recurrence")]
        public IList<string> Recurrence { get; set; }

        [JsonProperty("recurringEventId")]
        public string RecurringEventId { get; set; }

        [JsonProperty("originalStartTime")]
        public EventDateTime OriginalStartTime { get; set; }

        [JsonProperty("transparency")]
        public string Transparency { get; set; }

        [JsonProperty("visibility")]
        public string Visibility { get; set; }

        [JsonProperty("attendees")]
        public IList<EventAttendee> Attendees { get; set; }

        [JsonProperty("reminders")]
        public RemindersData Reminders { get; set; }

        [JsonProperty("conferenceData")]
        public ConferenceData ConferenceData { get; set; }

        public class RemindersData
        {
            [JsonExtensionData]
            private IDictionary<string, JToken> ExtensionData { get; set; }

            [JsonProperty("useDefault")]
            public bool? UseDefault { get; set; }

            [JsonProperty("overrides")]
            public IList<EventReminder> Overrides { get; set; }
        }
    }

    public class EventDateTime
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        /// <summary>
        /// All-day events: the date as "yyyy-MM-dd".
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; }

        /// <summary>
        /// Read as local time when the text has an offset or Z; written as RFC 3339, an unspecified
        /// kind taken as local time (as Google's client does).
        /// </summary>
        [JsonProperty("dateTime")]
        [JsonConverter(typeof(Rfc3339DateTimeConverter))]
        public DateTime? DateTime { get; set; }

        [JsonProperty("timeZone")]
        public string TimeZone { get; set; }
    }

    public class EventReminder
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("method")]
        public string Method { get; set; }

        [JsonProperty("minutes")]
        public int? Minutes { get; set; }
    }

    public class EventAttendee
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }
    }

    public class ConferenceData
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("conferenceSolution")]
        public ConferenceSolution ConferenceSolution { get; set; }

        [JsonProperty("createRequest")]
        public CreateConferenceRequest CreateRequest { get; set; }
    }

    public class ConferenceSolution
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("key")]
        public ConferenceSolutionKey Key { get; set; }
    }

    public class ConferenceSolutionKey
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }

    public class CreateConferenceRequest
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> ExtensionData { get; set; }

        [JsonProperty("conferenceSolutionKey")]
        public ConferenceSolutionKey ConferenceSolutionKey { get; set; }

        [JsonProperty("requestId")]
        public string RequestId { get; set; }
    }

    /// <summary>
    /// One page of an events list.
    /// </summary>
    public class Events
    {
        /// <summary>
        /// The library's Events page also carries nextSyncToken, timeZone, summary,
        /// defaultReminders and more. This one keeps only items and nextPageToken and, having no
        /// extension data, has nowhere to keep the rest when read.
        /// </summary>
        [JsonProperty("items")]
        public IList<Event> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public string NextPageToken { get; set; }
    }

    /// <summary>
    /// The library's entry also models colours, description, selected and other fields. With no
    /// extension data here, those fields are lost on reading.
    /// </summary>
    public class CalendarListEntry
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("summary")]
        public string Summary { get; set; }

        [JsonProperty("timeZone")]
        public string TimeZone { get; set; }

        /// <summary>
        /// "owner", "writer", "reader" or "freeBusyReader".
        /// </summary>
        [JsonProperty("accessRole")]
        public string AccessRole { get; set; }

        [JsonProperty("primary")]
        public bool? Primary { get; set; }

        [JsonProperty("defaultReminders")]
        public IList<EventReminder> DefaultReminders { get; set; }
    }

    /// <summary>
    /// One page of the calendar list.
    /// </summary>
    public class CalendarList
    {
        [JsonProperty("items")]
        public IList<CalendarListEntry> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public string NextPageToken { get; set; }
    }

    internal class Rfc3339DateTimeConverter : IsoDateTimeConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var value = base.ReadJson(reader, objectType, existingValue, serializer);
            return value is DateTime time && time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var time = (DateTime)value;
            writer.WriteValue((time.Kind == DateTimeKind.Unspecified ? time.ToUniversalTime() : time).ToString("yyyy-MM-dd'T'HH:mm:ss.fffK", CultureInfo.InvariantCulture));
        }
    }
}
