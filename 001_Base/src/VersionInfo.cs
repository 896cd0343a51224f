/*
 * Wraps a version text so that versions compare by number while printing exactly as given. The
 * constructor keeps the trimmed text for ToString and JSON, and parses a System.Version from it
 * for the operators; the nested converter writes the text and builds a new VersionInfo from the
 * token it reads.
 */
using Newtonsoft.Json;
using System;

namespace Base
{
    /// <summary>
    /// A program version such as "6.1". Compares by number part, and writes itself as its text
    /// (also in JSON).
    /// </summary>
    [JsonConverter(typeof(VersionInfoJsonConverter))]
    public class VersionInfo
    {
        private readonly string text;
        private readonly Version version;

        public VersionInfo(string text)
        {
            this.text = text.Trim();
            // Version needs at least a major and a minor part, so "6" is parsed as "6.0"; parts
            // compare as numbers, so "6.10" is above "6.9".
            version = new Version(this.text.Contains(".") ? this.text : this.text + ".0");
        }

        public override string ToString()
        {
            return text;
        }

        public static bool operator <(VersionInfo a, VersionInfo b) => a.version < b.version;
        public static bool operator >(VersionInfo a, VersionInfo b) => a.version > b.version;

        private class VersionInfoJsonConverter : JsonConverter<VersionInfo>
        {
            public override void WriteJson(JsonWriter writer, VersionInfo value, JsonSerializer serializer)
            {
                writer.WriteValue(value.ToString());
            }

            public override VersionInfo ReadJson(JsonReader reader, Type objectType, VersionInfo existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                return reader.Value == null ? null : new VersionInfo(reader.Value.ToString());
            }
        }
    }
}
