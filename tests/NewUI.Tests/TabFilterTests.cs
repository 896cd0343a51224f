/*
 * Runs the Filter tab over the events StartAsync's search found. The one test narrows them with
 * title, case, recurrence, location and duration filters, applied by the tab's button or by
 * FilterEvents, and checks what is left in Main.FilteredEvents. Last, Reset must switch the
 * filters back off.
 */
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Base;
using Bulk_Edit_Calendar_Events_WPF.Tabs;
using Tests.Shared;
using Xunit;

namespace NewUI.Tests
{
    public class TabFilterTests : TabTestBase
    {
        public TabFilterTests(StubServerProcess server) : base(server) { }

        [AvaloniaFact]
        public async Task Filter_KeywordsCaseRecurrenceDurationAndReset()
        {
            await StartAsync(new FilterTab(), m => m.FilterTabVM);
            var filter = Main.FilterTabVM;

            filter.UseTitleFilter = true;
            filter.TitleFilter = "STANDUP";
            // Checking the radio button must set RecurrenceFilter through its binding.
            Find<RadioButton>(r => r.Content as string == "Recurring only").IsChecked = true;
            Assert.Equal(RecurrenceFilter.ShowRecurring, filter.RecurrenceFilter);
            Click("Filter events");
            // "STANDUP" matches seven recurring events when case is ignored.
            Assert.Equal(7, Main.FilteredEvents.Count);
            Assert.All(Main.FilteredEvents, e => Assert.NotNull(e.RecurringEventId));

            filter.IsFilterCaseSensitive = true;
            filter.FilterEvents();
            // With case sensitivity on, no title holds "STANDUP" as written, so nothing is left.
            Assert.Empty(Main.FilteredEvents);

            // A 90-minute non-recurring event whose location holds "room".
            Find<RadioButton>(r => r.Content as string == "Non-recurring only").IsChecked = true;
            filter.UseTitleFilter = false;
            filter.IsFilterCaseSensitive = false;
            filter.UseLocationFilter = true;
            filter.LocationFilter = "room";
            filter.UseDurationFilter = true;
            filter.DurationMinutesFilter = 90;
            filter.FilterEvents();
            // Only the project review is non-recurring, 90 minutes long and has "room" in its
            // location ("Conference room A").
            Assert.Equal("projectreview1215", Assert.Single(Main.FilteredEvents).Id);

            Click("Reset");
            Assert.False(filter.UseLocationFilter);
            // Reset also puts the recurrence choice back to showing all events.
            Assert.Equal(RecurrenceFilter.ShowAll, filter.RecurrenceFilter);
        }
    }
}
