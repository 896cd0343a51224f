/*
 * Exercises the outside service clients against a stub server that one class fixture starts for
 * all tests here. The stub writes what it receives to a JSON data file, and Stored reads that file
 * back by list name. The tests submit a ticket with a log attachment, ask for a licence, check for
 * a newer version and create a backlog card. Each test then checks the stored records, the
 * returned value, the logged line or the updater calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Base;
using Tests.Shared;
using Xunit;

namespace Base.Tests
{
    /// <summary>
    /// The outside services (FreshDesk, licence, startup/update, Trello) against the stub server.
    /// </summary>
    public class ServicesTests : IClassFixture<StubServerProcess>
    {
        private readonly StubServerProcess server;

        public ServicesTests(StubServerProcess server)
        {
            this.server = server;
        }

        /// <summary>
        /// Rereads the whole data file on each call, so it sees what the stub has stored by then;
        /// Single below then requires exactly one item in that list.
        /// </summary>
        private JsonArray Stored(string list) => JsonNode.Parse(File.ReadAllText(server.DataFile))[list].AsArray();

        [Fact]
        public void TicketWithAttachmentIsStored()
        {
            // A uniquely named temp file, so the attachment name compared below can only come from
            // this test.
            string log = Path.Combine(Path.GetTempPath(), "bece-" + Guid.NewGuid().ToString("N") + ".log");
            File.WriteAllText(log, "line one");

            string url = FreshDesk.SubmitTicket(BugOrFeature.Bug, "Ann", "ann@example.com", "Crash", "It crashed", new List<string> { log });

            Assert.Equal(server.BaseUrl + "/a/tickets/1", url);
            var ticket = Stored("tickets").Single();
            Assert.Equal("Bug Report", (string)ticket["type"]);
            Assert.Equal("It crashed", (string)ticket["description"]);
            var file = ticket["attachments"].AsArray().Single();
            Assert.Equal(Path.GetFileName(log), (string)file["name"]);
            Assert.Equal("text/plain", (string)file["contentType"]);
            // The attachment travels base64-encoded; decoding it and reading it as UTF-8 must give
            // back the file's text.
            Assert.Equal("line one", Encoding.UTF8.GetString(Convert.FromBase64String((string)file["content"])));
        }

        [Fact]
        public async Task RefusedLicenceLeavesProgramUnlicensed()
        {
            Assert.Equal(ProgramMode.Free, await LicensingServer.GetLicenseMode("ABCD-1234-EFGH", true));
            // The refusal came from the licence server, not from a failed call
            Assert.Contains("License check: Free (License key not recognised)", Logger.LogContents);
        }

        [Fact]
        public async Task NewerVersionRaisesUpdaterAndEqualOneDoesNot()
        {
            var offered = new List<string>();
            var own = CommonBase.ApplicationVersion;
            // RunUpdater is replaced by a list's Add, so an offered download address is recorded
            // rather than run. The finally block puts back both shared values so later tests see
            // the ones they had.
            CommonBase.RunUpdater = offered.Add;
            try
            {
                // The server offers the program's own version, then a newer one than 6.0
                await LicensingServer.CheckForNewVersion();
                Assert.Empty(offered);

                CommonBase.ApplicationVersion = new VersionInfo("6.0");
                await LicensingServer.CheckForNewVersion();
                Assert.Equal(new[] { server.BaseUrl + "/downloads/BulkEditCalendarEvents-6.1.zip" }, offered);
            }
            finally
            {
                CommonBase.RunUpdater = null;
                CommonBase.ApplicationVersion = own;
            }
        }

        [Fact]
        public async Task BacklogCardIsStored()
        {
            await LicensingServer.CreateTrelloBacklogCard("Dark mode", "Asked for by users");

            var card = Stored("cards").Single();
            Assert.Equal("Dark mode", (string)card["name"]);
            Assert.Equal("Asked for by users", (string)card["desc"]);
        }
    }
}
