/*
 * Drives the Creator tab end to end against the stub server, after StartAsync has signed in,
 * loaded the calendars and run an unfiltered search, so checked events and the data file are
 * ready. The one test fills the creator from a checked event and adds dates three ways: a typed
 * single date, a rule, and the model week dialog. It then removes a selected date, creates the
 * events and reads them back from the server's data file, and ends with Reset and remembered
 * settings. The steps depend on one another, because each works on the date list the one before
 * left.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Interactivity;
using Base;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Bulk_Edit_Calendar_Events_WPF.Tabs;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;

namespace NewUI.Tests
{
    public class TabCreatorTests : TabTestBase
    {
        public TabCreatorTests(StubServerProcess server) : base(server) { }

        [AvaloniaFact]
        public async Task Creator_DatesRuleModelWeekImportAndCreate()
        {
            await StartAsync(new CreatorTab(), m => m.CreatorTabVM);
            var creator = Main.CreatorTabVM;
            // Importing takes the title and duration from the checked event, so the 90 expected
            // here is that stored event's length in minutes.
            Check("projectreview1215");
            creator.ImportEventParameters();
            Assert.Equal("Project review", creator.EventTitle);
            Assert.Equal(90, creator.EventDuration);

            creator.EventTitle = "Review {i}";
            creator.SingleEventDate = new DateTime(2027, 2, 1, 10, 0, 0);
            // A wrong date typed into the picker is marked until a right one is typed.
            var dateBox = Find<DateTimePicker>().FindControl<TextBox>("textBox");
            // Each pair is the typed text and whether the box should then show an error. The
            // second text is the date's own ToString, so it round-trips in the current culture.
            foreach (var (text, wrong) in new[] { ("soon", true), (creator.SingleEventDate.ToString(), false) })
            {
                dateBox.Text = text;
                // The check is expected to follow leaving the box, so LostFocus is raised by hand
                // after each change of text.
                dateBox.RaiseEvent(new RoutedEventArgs(InputElement.LostFocusEvent));
                Assert.Equal(wrong, DataValidationErrors.GetHasErrors(dateBox));
            }
            Click("Add date");
            creator.Rule = "every monday";
            creator.RuleQuantity = 2;
            Click("Add dates");
            // One date from Add date plus two from the rule with a quantity of 2 gives 3.
            Assert.Equal(3, creator.EventDates.Count);

            // The model week editor: a Tuesday 14:00 in the week of Feb 7, kept through an XML round trip.
            Task opening = creator.OpenModelWeek();
            // The dialog's task ends only when Ok is called, so it is not awaited yet. The editor
            // must be the only window owned by Host.
            var window = (ModelWeekEditor)Assert.Single(Host.OwnedWindows);
            var week = (ModelWeekViewModel)window.DataContext;
            week.Tuesday = true;
            week.NewTime = DateTime.Today.AddHours(14);
            week.AddTimes();
            // 10 Feb 2027 is a Wednesday, and the Tuesday of that week is 9 Feb, the date expected
            // at the end.
            week.WeekDate = new DateTime(2027, 2, 10);
            week.AddWeek();
            string xml = Path.Combine(Path.GetTempPath(), $"week-{Guid.NewGuid():N}.xml");
            // Export and import both use this temp path in place of a file picker, whichever way
            // the save flag is set.
            week.ChooseXmlFile = save => Task.FromResult(xml);
            await week.ExportModelWeek();
            // Removing the time before the import shows that the single Tuesday time found
            // afterwards comes from the file.
            week.RemoveTime(week.TuesdayTimes[0]);
            await week.ImportModelWeek();
            File.Delete(xml);
            Assert.Equal("2:00 PM", Assert.Single(week.TuesdayTimes).ToString());
            week.Ok();
            await opening;
            Assert.Equal(new DateTime(2027, 2, 9, 14, 0, 0), creator.EventDates.Last().DateTime);

            creator.SelectedEventDates.Add(creator.EventDates[1]);
            Click("Remove selected dates");
            // Three dates plus the model-week date make four, and removing the selected one leaves
            // three.
            Assert.Equal(3, creator.EventDates.Count);
            await creator.ShowVariableOptions();
            Assert.Contains("{i}", Dialogs.Messages.Last());

            Click("Create events");
            JToken[] created = null;
            // Creation runs off the test's flow, so the data file is read again every poll until
            // three titles starting with "Review " exist; created keeps the last read.
            await Until(() => (created = JObject.Parse(File.ReadAllText(Server.DataFile))["events"]["user@example.com"].Where(e => ((string)e["summary"])?.StartsWith("Review ") == true).ToArray()).Length == 3);
            // {i} numbers the events 1 to 3. They are sorted because their stored order is not
            // what is checked.
            Assert.Equal(new[] { "Review 1", "Review 2", "Review 3" }, created.Select(e => (string)e["summary"]).OrderBy(s => s));

            // Reset, then remembered values.
            creator.RememberSettings = true;
            creator.SaveModal();
            Click("Reset");
            Assert.Empty(creator.EventDates);
            Assert.Equal("", creator.EventTitle);
            creator.RestoreModal();
            Assert.Equal("Review {i}", creator.EventTitle);
            creator.RememberSettings = false;
            // Saving again with remembering off leaves the process-wide settings as other tests
            // expect them.
            creator.SaveModal();
        }
    }
}
