using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Base;
using Google.Apis.Calendar.v3.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

// The tests change Settings.Instance, which the edit methods read: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Base.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// CommonBase fixes its folders from HOME when first touched, so HOME points at a fresh
        /// folder before any test runs. The computer's zone is fixed too, and differs from the
        /// test calendar's.
        /// </summary>
        [ModuleInitializer]
        internal static void Init()
        {
            var home = Path.Combine(Path.GetTempPath(), "bece-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
            TimeZoneInfo.ClearCachedData();
        }

        public static readonly CalendarListEntry Cal = new CalendarListEntry
        {
            Id = "cal",
            TimeZone = "America/New_York",
            DefaultReminders = new[] { new EventReminder { Method = "popup", Minutes = 10 } }
        };

        /// <summary>
        /// An event from "yyyy-MM-dd HH:mm" times, or all-day from "yyyy-MM-dd" dates.
        /// </summary>
        public static Event Ev(string start, string end, string zone = null) => new Event
        {
            Id = "e1",
            Start = When(start, zone),
            End = When(end, zone),
            Reminders = new Event.RemindersData { UseDefault = false }
        };

        private static EventDateTime When(string s, string zone) => s.Length == 10
            ? new EventDateTime { Date = s }
            : new EventDateTime { DateTime = DateTime.ParseExact(s, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture), TimeZone = zone };

        public static string Show(EventDateTime t) => t.Date ?? t.DateTime?.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

        public static void Use(bool regex = false, bool businessDays = false, bool adjustUntil = false, TimeZoneSource zoneSource = TimeZoneSource.Local)
        {
            Settings.Instance.UseRegexAsPatternReplace = regex;
            Settings.Instance.MoveDaysByBusinessDays = businessDays;
            Settings.Instance.AdjustRecurrenceEndWithEventMove = adjustUntil;
            Settings.Instance.DefaultTimeZoneSource = zoneSource;
        }

        /// <summary>
        /// The event as JSON with every time as its UTC instant, for whole-event comparisons.
        /// </summary>
        public static string Json(Event e)
        {
            var token = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(e), new JsonSerializerSettings { DateParseHandling = DateParseHandling.DateTimeOffset });
            foreach (var time in token.SelectTokens("$..dateTime").OfType<JValue>().Where(t => t.Type == JTokenType.Date))
                time.Value = ((DateTimeOffset)time.Value).UtcDateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            return token.ToString(Formatting.None);
        }
    }

    internal class FakeDialogs : IDialogManager
    {
        public string Shown;

        public Task<BECEDialogResult> Show(string message)
        {
            Shown = message;
            return Task.FromResult(BECEDialogResult.OK);
        }

        public Task<BECEDialogResult> Show(string title, string message, string button1text = "OK", BECEDialogResult button1Result = BECEDialogResult.OkYes, string button2text = "", BECEDialogResult button2Result = BECEDialogResult.CancelNo) => Show(message);

        public Task<BECEDialogResult> Show(string title, string message, BECEDialogButtons buttons) => Show(message);

        public Task<BECEDialogResult> Show(ShowDialogArgs args) => Show(args.Message);
    }
}
