/*
 * Exercises the Editor tab against the stub server. Each test starts through StartAsync, checks
 * events by id, turns on editor sections, applies with EditAsync and reads the results back
 * through Stored. AutoDialogs answers every dialog at once, so confirmations and warnings show up
 * only as entries in Dialogs.Messages. The recurrence editor window is opened without awaiting,
 * set through its view model and awaited once its OK has run. Remembered values are checked
 * through SaveModal, Reset, WindowClosing and a fresh BECEViewModel.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Base;
using Bulk_Edit_Calendar_Events_WPF.Converters;
using Bulk_Edit_Calendar_Events_WPF.Tabs;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;
using Tests.Shared;
using Xunit;

namespace NewUI.Tests
{
    /// <summary>
    /// Each test edits its own events of the shared data, so the order does not matter.
    /// </summary>
    public class TabEditorTests : TabTestBase
    {
        public TabEditorTests(StubServerProcess server) : base(server) { }

        /// <summary>
        /// Valid only after StartAsync has set Main.
        /// </summary>
        private EditorTabViewModel Editor => Main.EditorTabVM;

        [AvaloniaFact]
        public async Task Editor_TextSections_AreWrittenThenUndone()
        {
            await StartAsync(new EditorTab(), m => m.EditorTabVM);
            Check("dentist1210", "projectreview1215");
            Editor.UseTitleEditor = true;
            // Index 1 is expected to be AppendTo, which ties the list's order to the enum's order.
            Find<ComboBox>().SelectedIndex = 1;
            Assert.Equal(AppendReplace.AppendTo, Editor.TitleAppendReplace);
            // A nullable enum lists the same members as the enum.
            Assert.Equal(Find<ComboBox>().ItemCount, ((Array)new EnumerationExtension(typeof(AppendReplace?)).ProvideValue(null)).Length);
            Editor.TitleAppendMethod = BeginningEnd.End;
            // Appending at the end turns "Dentist appointment" into "Dentist appointment !".
            Editor.Title = " !";
            Editor.UseLocationEditor = true;
            Editor.Location = "Room 9";
            Editor.UseDescriptionEditor = true;
            Editor.DescriptionAppendReplace = AppendReplace.ReplacePattern;
            Editor.DescriptionReplacePattern = "Q4";
            // With ReplacePattern, "Q4" in the description is replaced by "Q1", so the project
            // review's description starts "Review the Q1 milestones".
            Editor.Description = "Q1";
            await EditAsync();
            Assert.Equal("Dentist appointment !", (string)Stored("dentist1210")["summary"]);
            Assert.Equal("Room 9", (string)Stored("projectreview1215")["location"]);
            Assert.StartsWith("Review the Q1 milestones", (string)Stored("projectreview1215")["description"]);

            // The edit runs off the UI thread, so the button follows IsUndoButtonEnabled a moment later.
            await Until(() => Find<Button>(b => (b.Content as string) == "Undo last edit").IsEffectivelyEnabled);
            Click("Undo last edit");
            await Until(() => Dialogs.Messages.Any(m => m.EndsWith("changes undone")));
            // The project review's title had " !" appended and its location set, and the undo
            // brings both back.
            Assert.Equal("Project review", (string)Stored("projectreview1215")["summary"]);
            Assert.Equal("Conference room A", (string)Stored("projectreview1215")["location"]);

            // Undo looks the events up in the selected calendar: each one not found there is an
            // error, and the undo goes on with the next.
            Check("dentist1210", "projectreview1215");
            await EditAsync();
            await Until(() => Find<Button>(b => (b.Content as string) == "Undo last edit").IsEffectivelyEnabled);
            Main.SelectedCalendar = Main.Calendars.First(c => c.Summary == "Team calendar");
            Click("Undo last edit");
            await Until(() => Dialogs.Messages.Any(m => m.StartsWith("Done undoing changes of events (with 2 errors")));
        }

        [AvaloniaFact]
        public async Task Editor_OtherSections_OnRecurringInstances()
        {
            await StartAsync(new EditorTab(), m => m.EditorTabVM);
            // Two instances of the teamstandup01 series, each named by the series id and the start
            // time of that instance.
            Check("teamstandup01_20270104T143000Z", "teamstandup01_20270111T143000Z");
            Editor.UseDurationEditor = true;
            // With an amount of 30, each instance is expected to end up 60 minutes long.
            Editor.DurationLongerShorterAmount = 30;
            Editor.UseTimezoneEditor = true;
            // A zone other than the default, so the change shows in start.timeZone.
            Editor.StartTimezone = Editor.Timezones.First(t => !t.IsDefault);
            Editor.UseGuestEditor = true;
            Editor.Guests = "a@example.com, b@example.com";
            Editor.UseReminderEditor = true;
            Editor.ReminderAmount = 15;
            Editor.UseVisibilityEditor = true;
            Editor.Visibility = CalendarVisibility.Private;
            Editor.UseAvailabilityEditor = true;
            // Available is stored as the transparency value "transparent".
            Editor.Availability = Availability.Available;
            Editor.UseColorEditor = true;
            // The color at index 3 is expected to be stored as colorId "3".
            Editor.SelectedColor = Editor.Colors[3];
            Editor.UseConferencingEditor = true;
            Editor.ConferencingType = ConferencingType.HangoutsMeet;
            await EditAsync();

            // The recurring-event warning is answered with its first button, and the edit still
            // goes on to both instances.
            Assert.Contains(Dialogs.Messages, m => m.StartsWith("One or more of the events you have selected for editing is a recurring event"));
            foreach (string id in new[] { "teamstandup01_20270104T143000Z", "teamstandup01_20270111T143000Z" })
            {
                var stored = Stored(id);
                // Start and end are parsed from their dateTime strings, and their difference is
                // taken in minutes.
                Assert.Equal(60, (DateTime.Parse((string)stored["end"]["dateTime"]) - DateTime.Parse((string)stored["start"]["dateTime"])).TotalMinutes);
                Assert.Equal(Editor.StartTimezone.Id, (string)stored["start"]["timeZone"]);
                Assert.Equal(2, stored["attendees"].Count());
                Assert.Contains(stored["reminders"]["overrides"], r => (int)r["minutes"] == 15);
                Assert.Equal("private", (string)stored["visibility"]);
                Assert.Equal("transparent", (string)stored["transparency"]);
                Assert.Equal("3", (string)stored["colorId"]);
                Assert.NotNull(stored["conferenceData"]);
            }
        }

        [AvaloniaFact]
        public async Task Editor_CopyRecurrenceDeleteStaleResetAndRemember()
        {
            await StartAsync(new EditorTab(), m => m.EditorTabVM);
            Check("newyearplanning");
            Editor.UseCopyMoveEditor = true;
            Editor.CopyMoveMethod = CopyMoveMethod.Calendar;
            Editor.CopyMoveSelectedCalendar = Editor.CopyMoveCalendars.First(c => c.Summary == "Team calendar");
            await EditAsync();
            // Looks in the team calendar's event list, by that calendar's id, for the copied
            // event.
            Assert.Contains(Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(Server.DataFile))["events"]["team.calendar@group.calendar.google.com"], e => (string)e["summary"] == "New Year planning");

            // Recurrence through the RecurrenceEditor window opened by the tab.
            Click("Reset");
            // Reset switches the sections off again.
            Assert.False(Editor.UseCopyMoveEditor);
            Check("officeclosed1224");
            Editor.UseRecurrenceEditor = true;
            // Not awaited until the dialog's OK has run; the recurrence editor must be the only
            // window owned by Host.
            Task opening = Editor.OpenRecurrenceEditor();
            var window = (RecurrenceEditor)Assert.Single(Host.OwnedWindows);
            var recurrence = (RecurrenceEditorViewModel)window.DataContext;
            recurrence.RepeatMethod = RepeatMethod.Daily;
            recurrence.RecurrenceEnd = RecurrenceEnd.AfterNumberOfOccurances;
            recurrence.RecurrenceEndCount = 3;
            ((Button)((Panel)((DockPanel)window.Content).Children[0]).Children[0]).Command.Execute(null);
            await opening;
            // Daily with an end after 3 occurrences gives this rule, and the stored event's first
            // recurrence entry must match it.
            Assert.Equal("RRULE:FREQ=DAILY;COUNT=3", recurrence.RRULE);
            await EditAsync();
            Assert.Equal("RRULE:FREQ=DAILY;COUNT=3", (string)Stored("officeclosed1224")["recurrence"][0]);

            // Delete, after its confirmation.
            Click("Reset");
            Check("newyearplanning");
            Editor.UseDeleteEditor = true;
            await EditAsync();
            Assert.Contains(Dialogs.Messages, m => m == "You are about to delete events! Are you sure?");
            // The delete confirmation is answered Yes, and the event stays in the data file with
            // status "cancelled".
            Assert.Equal("cancelled", (string)Stored("newyearplanning")["status"]);

            // An event changed on the server since the search (412) is fetched again and edited.
            Click("Reset");
            Check("dentist1210");
            var changed = Stored("dentist1210");
            changed["location"] = "Changed elsewhere";
            using (var http = new HttpClient())
                (await http.PutAsync(Server.BaseUrl + "/calendar/v3/calendars/user@example.com/events/dentist1210", new StringContent(changed.ToString(), Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
            Editor.UseTitleEditor = true;
            Editor.Title = "Dentist (stale copy)";
            await EditAsync();
            Assert.Equal("Dentist (stale copy)", (string)Stored("dentist1210")["summary"]);
            // The new title is applied and the location set elsewhere is kept, so the edit was
            // made on the fetched copy.
            Assert.Equal("Changed elsewhere", (string)Stored("dentist1210")["location"]);

            // With the box ticked, the values come back on reset, and the ticked box and the values
            // come back after closing and starting again.
            Editor.RememberSettings = true;
            // WindowClosing saves the remembered values, as closing the main window does.
            Main.WindowClosing();
            Editor.Title = "other";
            Click("Reset");
            // With remembering on, Reset brings back the saved title instead of clearing it.
            Assert.Equal("Dentist (stale copy)", Editor.Title);
            // The same hooks as in StartAsync. Loading the calendars is where the test expects the
            // remembered values to be read.
            var restarted = new BECEViewModel { TakeScreenshot = () => null, SetCursor = c => { } };
            await restarted.GetCalendars();
            Assert.True(restarted.EditorTabVM.RememberSettings);
            Assert.Equal("Dentist (stale copy)", restarted.EditorTabVM.Title);
        }

        [AvaloniaFact]
        public async Task Editor_RemembersRecurrenceRule()
        {
            await StartAsync(new EditorTab(), m => m.EditorTabVM);
            Editor.UseRecurrenceEditor = true;

            // Sets a rule in the dialog, then Reset with remembered values builds the editor from
            // the saved rule, as a restart does.
            async Task RememberRule(Action<RecurrenceEditorViewModel> set)
            {
                // Finishes when Ok is called below; the only window owned by Host is the
                // recurrence dialog.
                Task opening = Editor.OpenRecurrenceEditor();
                var recurrence = (RecurrenceEditorViewModel)Assert.Single(Host.OwnedWindows).DataContext;
                set(recurrence);
                recurrence.Ok();
                await opening;
                Editor.RememberSettings = true;
                Editor.SaveModal();
                Click("Reset");
                // Switched off again after Reset, so each call starts with remembering off.
                Editor.RememberSettings = false;
            }

            await RememberRule(r => { r.RepeatMethod = RepeatMethod.Weekly; r.EventWeekdays = true; });
            // Weekdays keeps the {DayOfWeek} placeholder in the rule instead of a fixed day.
            Assert.Equal("RRULE:FREQ=WEEKLY;BYDAY={DayOfWeek};", Editor.RecurrenceEditorViewModel.RRULE);
            Assert.Equal(RepeatMethod.Weekly, Editor.RecurrenceEditorViewModel.RepeatMethod);
            Assert.True(Editor.RecurrenceEditorViewModel.EventWeekdays);
            // The rule has no COUNT, and the rebuilt editor's end count is 1.
            Assert.Equal(1, Editor.RecurrenceEditorViewModel.RecurrenceEndCount);

            // A monthly rule on the same weekday comes back the same way.
            await RememberRule(r => { r.RepeatMethod = RepeatMethod.Monthly; r.MonthRepeat = MonthRepeat.Week; });
            Assert.Equal(RepeatMethod.Monthly, Editor.RecurrenceEditorViewModel.RepeatMethod);
            Assert.Equal(MonthRepeat.Week, Editor.RecurrenceEditorViewModel.MonthRepeat);
        }
    }
}
