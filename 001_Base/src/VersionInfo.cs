using Newtonsoft.Json;
using System;

namespace Base
{
    /// <summary>
    /// A program version such as "6.1". Compares by number part, and writes itself as its text
    /// (also in JSON).
    /// </summary>
    [JsonConverter(typeof(VersionInfoJsonConverter))]
    public class VersionInfo : IComparable<VersionInfo>
    {
        private readonly string text;
        private readonly Version version;

        public VersionInfo(string text)
        {
            this.text = text.Trim();
            version = new Version(this.text.Contains(".") ? this.text : this.text + ".0");
        }

        public int CompareTo(VersionInfo other)
        {
            return other is null ? 1 : version.CompareTo(other.version);
        }

        public override bool Equals(object obj)
        {
            return obj is VersionInfo other && version.Equals(other.version);
        }

        public override int GetHashCode()
        {
            return version.GetHashCode();
        }

        public override string ToString()
        {
            return text;
        }

        public static bool operator ==(VersionInfo a, VersionInfo b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(VersionInfo a, VersionInfo b) => !(a == b);
        public static bool operator <(VersionInfo a, VersionInfo b) => Comparer(a, b) < 0;
        public static bool operator >(VersionInfo a, VersionInfo b) => Comparer(a, b) > 0;
        public static bool operator <=(VersionInfo a, VersionInfo b) => Comparer(a, b) <= 0;
        public static bool operator >=(VersionInfo a, VersionInfo b) => Comparer(a, b) >= 0;

        private static int Comparer(VersionInfo a, VersionInfo b) => a is null ? (b is null ? 0 : -1) : a.CompareTo(b);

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
