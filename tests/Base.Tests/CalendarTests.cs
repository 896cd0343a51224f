using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using Base;
using Google;
using Tests.Shared;
using Xunit;

namespace Base.Tests
{
    /// <summary>
    /// GCalAPIHelper and a Base job against the stub server's copy of the sample calendars.
    /// </summary>
    public class CalendarTests : IClassFixture<StubServerProcess>
    {
        private const string Mine = "user@example.com", Team = "team.calendar@group.calendar.google.com";
        private readonly StubServerProcess server;
        private readonly GCalAPIHelper api = GCalAPIHelper.Instance;

        public CalendarTests(StubServerProcess server)
        {
            this.server = server;
            Assert.True(api.AuthAsync(Path.Combine(Path.GetTempPath(), "bece-credentials-" + Guid.NewGuid().ToString("N"))).Result);
        }

        // The stored events of a calendar that are not cancelled, as "summary@start instant"
        private string[] Stored(string calendarId) => JsonNode.Parse(File.ReadAllText(server.DataFile))["events"][calendarId].AsArray()
            .Where(e => (string)e["status"] != "cancelled")
            .Select(e => (string)e["summary"] + "@" + DateTimeOffset.Parse((string)e["start"]["dateTime"] ?? (string)e["start"]["date"]).UtcDateTime.ToString("s"))
            .OrderBy(s => s).ToArray();

        [Fact]
        public void ListsCalendarsByMinimumRole()
        {
            Assert.Equal(new[] { Mine }, api.ListAllCalendars("Owner").Select(c => c.Id));
            Assert.Equal(3, api.ListAllCalendars("Reader").Count);
        }

        [Fact]
        public void SearchesByQueryAndDatesWithRecurringInstances()
        {
            var found = api.ListEvents(Mine, new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2027, 1, 1, 0, 0, 0, DateTimeKind.Utc), "standup", 100).Items;

            // The 21st is a stored exception, the 28th is cancelled, January is out of range
            Assert.Equal(new[] { "teamstandup01_20261207T143000Z", "teamstandup01_20261214T143000Z", "teamstandup01_20261221T143000Z" }, found.Select(e => e.Id));
            Assert.All(found, e => Assert.Equal("teamstandup01", e.RecurringEventId));
            Assert.Equal("Team standup (moved)", found[2].Summary);
        }

        [Fact]
        public void StaleUpdateGives412()
        {
            var stale = api.GetEvent("newyearplanning", Mine);
            var fresh = api.GetEvent("newyearplanning", Mine);
            fresh.Summary = "New Year kickoff";
            api.UpdateEvent(fresh, Mine);

            stale.Location = "Room 2";
            var ex = Assert.Throws<GoogleApiException>(() => api.UpdateEvent(stale, Mine));
            Assert.Equal(HttpStatusCode.PreconditionFailed, ex.HttpStatusCode);
        }

        [Fact]
        public void MoveToAnotherCalendarThenDeleteAreUndone()
        {
            var calendars = api.ListAllCalendars("Writer");
            var mine = calendars.Single(c => c.Id == Mine);
            var team = calendars.Single(c => c.Id == Team);
            var mineBefore = Stored(Mine);
            var teamBefore = Stored(Team);

            var move = EventFunctions.CopyOrMoveEvent(api.GetEvent("dentist1210", Mine), CopyMove.Move, mine, team);
            var delete = EventFunctions.DeleteEvent(api.GetEvent("projectreview1215", Mine), mine);

            Assert.Equal(teamBefore.Append("Dentist appointment@2026-12-10T19:00:00").OrderBy(s => s), Stored(Team));
            Assert.Equal(mineBefore.Where(s => !s.StartsWith("Dentist") && !s.StartsWith("Project review")), Stored(Mine));

            // Both undos carry the events they act on
            foreach (var undo in move.UndoInstructions.Concat(delete.UndoInstructions))
            {
                undo.UndoEventChange(null);
            }

            Assert.Equal(teamBefore, Stored(Team));
            Assert.Equal(mineBefore, Stored(Mine));
        }
    }
}
