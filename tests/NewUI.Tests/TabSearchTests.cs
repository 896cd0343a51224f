/*
 * Runs the Search tab: the unfiltered search from StartAsync finds 11 events, and the test then
 * narrows them by query and start date and caps their count. It works the event list through
 * select all, checked-only view, sorting and tooltips. Last it makes sign-in fail, checks that a
 * search reports the failure and lists nothing, and signs in again so the shared helper is
 * authorized for later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using Base;
using Bulk_Edit_Calendar_Events_WPF.Converters;
using Bulk_Edit_Calendar_Events_WPF.Tabs;
using Tests.Shared;
using Xunit;
using SplitButton = Bulk_Edit_Calendar_Events_WPF.Controls.SplitButton;

namespace NewUI.Tests
{
    public class TabSearchTests : TabTestBase
    {
        public TabSearchTests(StubServerProcess server) : base(server) { }

        [AvaloniaFact]
        public async Task Search_QueryDatesAndMax_ListsRecurringInstances()
        {
            await StartAsync(new SearchTab(), m => m.SearchTabVM);
            var search = Main.SearchTabVM;
            Assert.Equal(11, Main.FoundEvents.Count);

            // The split button of the start date sets it from its option.
            Find<SplitButton>().Command.Execute("Tomorrow");
            // The "Tomorrow" option sets the start date to today plus one day.
            Assert.Equal(DateTime.Today.AddDays(1), search.StartDateSearch);

            search.UseSearchQuery = true;
            search.SearchQuery = "standup";
            search.UseStartDateSearch = true;
            search.StartDateSearch = new DateTime(2026, 12, 14);
            Click("Get events");
            await Until(() => Main.FoundEvents.Count == 6);
            // "standup" from 14 Dec 2026 on finds six events, all instances of the teamstandup01
            // series.
            Assert.All(Main.FoundEvents, e => Assert.Equal("teamstandup01", e.RecurringEventId));

            // Enter on the Search tab runs the same search; the maximum is sent.
            search.MaxSearchResults = 2;
            // This is the call that Enter makes on the Search tab, and the maximum of 2 caps the
            // results.
            await Main.TriggerDefaultTabButton("Search");
            Assert.Equal(2, Main.FoundEvents.Count);

            // Select all / none, show checked only, sort and tooltips of the event list.
            search.MaxSearchResults = 50;
            // Searched again with a maximum of 50 to get the six instances back.
            await search.GetEvents(false);
            Main.SelectAllEvents();
            Assert.Equal(6, Main.FilteredEvents.Count);
            Main.EventCheckItems[0].IsChecked = false;
            Main.ChangeVisibility();
            // After one of the six is unchecked, showing checked events only leaves 5; the second
            // call shows all of them again.
            Assert.Equal(5, Main.EventCheckItems.Count);
            Main.ChangeVisibility();
            Main.SortEvents(new EnumerationExtension.EnumerationMember { Value = Sort.Title });
            // Sorted by title, the moved instance comes after the plain "Team standup" titles.
            Assert.Equal("Team standup (moved)", Main.EventCheckItems.Last().Name);
            Assert.Contains("Title: Team standup", Main.EventCheckItems[0].ToolTip);
            Main.DeselectAllEvents();
            Assert.Empty(Main.FilteredEvents);

            // A sign-in that fails during a search is reported and leaves no events.
            CommonBase.OpenSubmitReportDialog = null;
            // The credentials path lies under the data file's name, which is a file and so can't
            // be a folder. Sign-in throws and leaves the helper unauthorized.
            await Assert.ThrowsAsync<AuthorizationFailedException>(() => GCalAPIHelper.Instance.AuthAsync(Path.Combine(Server.DataFile, "Credentials")));
            await search.GetEvents(false);
            Assert.Empty(Main.FoundEvents);
            // The next search reports the failure as a dialog message.
            Assert.StartsWith("Error authorizing with Google", Dialogs.Messages.Last());
            // Signing in again from the real credentials folder restores the helper for the tests
            // that follow.
            Assert.True(await GCalAPIHelper.Instance.AuthAsync(CommonBase.CredentialsDirectory));
        }
    }
}
