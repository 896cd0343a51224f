/*
 * Drives the app's secondary windows on the headless Avalonia platform against a stub services
 * server, then checks both the controls and what reached disk: the settings XML, the server's data
 * file, and the log and crash folders. Most tests open the main window, ask its view model to open
 * a child window, await that window through Owned, set controls or view-model properties, click a
 * button and wait on the outcome. Settings.Instance is shared process state, so a test that
 * changes it either restores it or checks only its own effect. The updater test instead runs the
 * built program as a separate process with its own home and temp folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Headless.XUnit;
using Avalonia.Styling;
using Avalonia.VisualTree;
using Base;
using Bulk_Edit_Calendar_Events_WPF;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;
using static NewUI.Tests.WindowTestKit;
using Settings = Base.Settings;
using SettingsWindow = Bulk_Edit_Calendar_Events_WPF.Windows.Settings;

namespace NewUI.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the injected server and do not run in parallel, which
    /// these tests rely on because they all share Settings.Instance.
    /// </summary>
    [Collection("stub server")]
    public class WindowTests
    {
        private readonly StubServerProcess server;

        public WindowTests(StubServerProcess server)
        {
            this.server = server;
        }

        [AvaloniaFact]
        public async Task Settings_window_saves_every_option_and_applies_the_theme()
        {
            var window = await OpenMainWindow();
            // The settings text is kept so that the end of the test can write it back.
            string saved = SettingsXml;
            // The returned task is not awaited so that the test can work with the window while it
            // is open.
            _ = VM(window).OpenSettings();
            var settings = await Owned<SettingsWindow>(window);
            var vm = (SettingsViewModel)settings.DataContext;

            // Tooltip layout: + adds a remaining item, the list's menu removes one; the preview follows.
            var add = settings.GetVisualDescendants().OfType<PopupImageButton>().Single();
            // Only Id is offered because the other variables are already in the tooltip list.
            Assert.Equal(new[] { "Id" }, add.Options.Cast<string>());
            add.Command.Execute("Id");
            // Selecting Date first makes it the item that RemoveCommand takes out, which leaves
            // Title, Location, Description, Id as checked after saving.
            vm.SelectedToolTipProperty = "Date";
            settings.GetVisualDescendants().OfType<ContextMenuListBox>().Single().RemoveCommand.Execute(null);
            Assert.Contains("Id: 1234567890", vm.TestToolTip);
            Assert.DoesNotContain("Date:", vm.TestToolTip);

            Func<Settings, bool>[] options = { s => s.UseRegexAsPatternReplace, s => s.ContinuouslyLog, s => s.TriggerDefaultButtonWithEnter,
                s => s.SendNotifications, s => s.ClearEditorAfterEditing, s => s.EditRecurringAsOneEvent, s => s.MoveDaysByBusinessDays,
                s => s.AdjustRecurrenceEndWithEventMove, s => s.ShowColorNames };
            // The saved values are expected to be the negation of the current ones, because the
            // loop below flips every CheckBox in the window once.
            var before = options.Select(o => !o(Settings.Instance)).ToArray();
            foreach (var box in settings.GetVisualDescendants().OfType<CheckBox>()) box.IsChecked = !box.IsChecked;
            // The opposite of the current theme is picked so that saving makes a visible change.
            var theme = Settings.Instance.ApplicationTheme == ApplicationTheme.Dark ? ApplicationTheme.Light : ApplicationTheme.Dark;
            settings.GetVisualDescendants().OfType<RadioButton>().Single(r => (string)r.Content == theme.ToString()).IsChecked = true;
            // The combos are found in visual order: index 1 of the first is expected to be
            // TimeZoneSource.Local, and index 2 of the second CalendarAccessRole.Reader.
            var combos = settings.GetVisualDescendants().OfType<ComboBox>().ToList();
            combos[0].SelectedIndex = 1;
            combos[1].SelectedIndex = 2;
            settings.GetVisualDescendants().OfType<NumericUpDown>().Single().Value = 9;
            Click(settings, "Save");

            Assert.False(settings.IsVisible);
            // Reading back from the file proves that the values were written to disk and are not
            // only held in memory.
            Settings.ReadSettings();
            Assert.Equal(before, options.Select(o => o(Settings.Instance)));
            Assert.Equal(new[] { "Title", "Location", "Description", "Id" }, Settings.Instance.ToolTipVariables);
            Assert.Equal((theme, TimeZoneSource.Local, CalendarAccessRole.Reader, 9), (Settings.Instance.ApplicationTheme, Settings.Instance.DefaultTimeZoneSource, Settings.Instance.MinCalendarAccess, Settings.Instance.MaxRetries));
            Assert.Equal(theme == ApplicationTheme.Dark ? ThemeVariant.Dark : ThemeVariant.Light, Application.Current.RequestedThemeVariant);

            // The contact, website and board links open.
            foreach (var link in new[] { "Contact the developer", "Hire the developer", "Website", "Development board" })
            {
                // Each link gets a fresh settings window, and the newest owned window is closed
                // after the click.
                _ = VM(window).OpenSettings();
                Click(await Owned<SettingsWindow>(window), link);
                ((Window)window.OwnedWindows.Last()).Close();
            }
            // Opening a link happens asynchronously, so this polls until every expected fragment
            // has been recorded.
            await Until(() => new[] { "mailto:support@", "FORM_ID", "product-site.example", "trello.com" }.All(Links.Contains));

            // The other tests run on the settings as they were.
            window.Close();
            // Writing the saved text back and rereading it brings Settings.Instance back in step
            // for later tests.
            File.WriteAllText(Path.Combine(CommonBase.UserSettings, "Settings.xml"), saved);
            Settings.ReadSettings();
        }

        [AvaloniaFact]
        public async Task Submit_report_validates_then_files_the_ticket_and_the_card()
        {
            var window = await OpenMainWindow();
            VM(window).OpenSubmitReport();
            var report = await Owned<SubmitReport>(window);
            var vm = (SubmitReportViewModel)report.DataContext;
            // Checking the radio button should set the view model through its binding, as the next
            // assertion checks.
            report.GetVisualDescendants().OfType<RadioButton>().Single(r => (string)r.Content == "Feature request").IsChecked = true;
            Assert.Equal(BugOrFeature.Feature, vm.BugOrFeature);
            vm.Name = "Ada Tester";
            vm.Email = "not-an-email";
            Click(report, "Submit");
            // An invalid email only brings up a message, and the report window stays open.
            await Answer(window, "check the fields");
            Assert.True(report.IsVisible);

            vm.Email = "ada@example.com";
            vm.Description = "Please add a dark calendar view.";
            Click(report, "Submit");
            await Until(() => !report.IsVisible);
            // The server's data file shows what was filed, and the newest ticket and card are the
            // last entries.
            var data = JObject.Parse(File.ReadAllText(server.DataFile));
            var ticket = data["tickets"].Last;
            Assert.Equal(("Feature Request", "ada@example.com"), ((string)ticket["type"], (string)ticket["email"]));
            // The ticket must carry the settings file among its attachments.
            Assert.Contains(ticket["attachments"], a => a.ToString().Contains("Settings.xml"));
            Assert.Equal("Feature Request by Ada Tester", (string)data["cards"].Last["name"]);
            window.Close();
        }

        [AvaloniaFact]
        public async Task Donation_links_dont_show_again_and_the_card_form_with_unpaid_billing()
        {
            var window = await OpenMainWindow();
            Settings.Instance.ShowDonationWindow = true;
            _ = VM(window).OpenDonation();
            // Following a donation link leaves the flag set, so the window will show again.
            Click(await Owned<Donation>(window), "Ko-fi");
            await Until(() => Links.Contains("ko-fi.com"));
            Assert.True(Settings.Instance.ShowDonationWindow);

            _ = VM(window).OpenDonation();
            var donation = await Owned<Donation>(window);
            var vm = (DonationViewModel)donation.DataContext;
            // Choosing Card is what shows the card inputs.
            donation.GetVisualDescendants().OfType<ToggleButton>().Single(b => (string)b.Content == "Card").IsChecked = true;
            Assert.True(vm.ShowCreditCardInputs);
            (vm.CardNumber, vm.ExpirationMonth, vm.ExpirationYear, vm.CVC, vm.PaymentAmount) = ("4242424242424242", "7", "2030", "123", 5);
            Click(donation, "Pay");
            await Answer(donation, "resolve validation errors");
            // Both "7" and "1." are rejected as the month, while "07" passes validation.
            vm.ExpirationMonth = "1.";
            Click(donation, "Pay");
            await Answer(donation, "resolve validation errors");
            vm.ExpirationMonth = "07";
            Click(donation, "Pay");
            // A declined payment closes nothing, so a short fixed delay stands in for waiting on
            // an event that never comes.
            await Task.Delay(300);
            Assert.True(donation.IsVisible);
            Assert.True(Settings.Instance.ShowDonationWindow);

            // A paid donation (only a test sets the stand-in so) is not asked for again.
            Stripe.PaymentSucceeds = true;
            try
            {
                Click(donation, "Pay");
                await Until(() => !donation.IsVisible);
            }
            finally
            {
                Stripe.PaymentSucceeds = false;
            }
            Assert.Contains("<ShowDonationWindow>false</ShowDonationWindow>", SettingsXml);

            Settings.Instance.ShowDonationWindow = true;
            _ = VM(window).OpenDonation();
            donation = await Owned<Donation>(window);
            // Checking the window's only checkbox before "No thanks" also turns the window off in
            // the saved settings.
            donation.GetVisualDescendants().OfType<CheckBox>().Single().IsChecked = true;
            Click(donation, "No thanks");
            Assert.Contains("<ShowDonationWindow>false</ShowDonationWindow>", SettingsXml);
            window.Close();
        }

        /// <summary>
        /// This is a plain Fact because the program runs in its own process, not on the headless UI
        /// thread.
        /// </summary>
        [Fact]
        public void Updater_downloads_the_offered_update_then_ends_with_its_own_message()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BulkEditCalendarEvents.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            // The most recently written build of the app is used, whichever configuration folder
            // it is in.
            string program = Directory.GetFiles(Path.Combine(root, "003_BulkEditCalendarEventsWPF", "bin"), "Bulk Edit Calendar Events_WPF.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            // A unique home folder keeps the child's settings, logs and downloads apart from the
            // tests' own.
            string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"bece-updater-{Guid.NewGuid():N}")).FullName;
            string temp = Directory.CreateDirectory(Path.Combine(home, "tmp")).FullName;
            // The settings path keeps the same layout under the new home as
            // CommonBase.UserSettings has under TestHome, so the child finds this file.
            string userSettings = Path.Combine(home, Path.GetRelativePath(TestHome, CommonBase.UserSettings));
            Directory.CreateDirectory(userSettings);
            // ContinuouslyLog is on so that log files exist to inspect, and the donation window is
            // off.
            File.WriteAllText(Path.Combine(userSettings, "Settings.xml"), "<Settings><ContinuouslyLog>true</ContinuouslyLog><ShowDonationWindow>false</ShowDonationWindow></Settings>");

            // The real program under the display the tests run in (or its own Xvfb).
            bool display = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
            // Without a DISPLAY variable, the program runs under xvfb-run -a, which supplies a
            // virtual display.
            var start = new ProcessStartInfo(display ? "dotnet" : "xvfb-run", (display ? "" : "-a dotnet ") + $"\"{program}\"") { UseShellExecute = false };
            (start.Environment["HOME"], start.Environment["TMPDIR"], start.Environment["BECE_SERVICES_URL"]) = (home, temp, server.BaseUrl);
            // This second server offers version 6.2, and its URL replaces the one set on the line
            // above.
            using var offering = StubServerProcess.Offering("6.2");
            start.Environment["BECE_SERVICES_URL"] = offering.BaseUrl;
            using var process = Process.Start(start);
            // The child gets two minutes, and a killed child then fails the exit-code check.
            if (!process.WaitForExit(120000)) process.Kill(true);

            Assert.Equal(0, process.ExitCode);
            // The downloaded file must begin with "PK", the signature of a zip archive.
            Assert.StartsWith("PK", File.ReadAllText(Path.Combine(temp, "Bulk Edit Calendar Events.dmg")));
            string logs = Path.Combine(userSettings, "Log Files");
            // All log files are joined, and the text must end with the exit message.
            Assert.EndsWith("Exiting current version...", string.Concat(Directory.GetFiles(logs, "*.log").Select(File.ReadAllText)).TrimEnd());
            Assert.Empty(Directory.GetDirectories(logs, "CRASH FILES*"));
            Assert.Contains("<Updating>true</Updating>", File.ReadAllText(Path.Combine(userSettings, "Settings.xml")));

            // A download that fails (here its file cannot be written) starts nothing: the error is
            // reported and the program goes on.
            File.Delete(Path.Combine(temp, "Bulk Edit Calendar Events.dmg"));
            // A directory with the download's name makes writing the file fail.
            Directory.CreateDirectory(Path.Combine(temp, "Bulk Edit Calendar Events.dmg"));
            using var failing = Process.Start(start);
            // This waits up to two minutes for either the process to exit or a crash folder to
            // appear.
            SpinWait.SpinUntil(() => failing.HasExited || Directory.GetDirectories(logs, "CRASH FILES*").Any(), 120000);
            // A process that is still running shows that the failed download did not end the
            // program.
            Assert.False(failing.HasExited);
            failing.Kill(true);
            Assert.NotEmpty(Directory.GetDirectories(logs, "CRASH FILES*"));
        }

        [AvaloniaFact]
        public async Task An_unhandled_error_is_dumped_and_the_next_start_offers_to_send_it()
        {
            // Reflection reaches the private static handler so that it can be called directly,
            // without crashing the test host.
            var handler = typeof(App).Assembly.GetType("Bulk_Edit_Calendar_Events_WPF.Program").GetMethod("CurrentDomain_UnhandledException", BindingFlags.NonPublic | BindingFlags.Static);
            Exception error;
            // Throwing and catching gives the exception a real stack trace.
            try { throw new InvalidOperationException("test crash"); } catch (Exception e) { error = e; }
            await Task.Run(() => handler.Invoke(null, new object[] { null, new UnhandledExceptionEventArgs(error, true) }));
            // The handler records where it dumped the crash, and the next two assertions read that
            // path from memory and from the file.
            string crashPath = Settings.Instance.CrashPath;
            Assert.Contains("test crash", File.ReadAllText(Path.Combine(crashPath, "Exception.json")));
            Assert.Contains($"<CrashPath>{crashPath}</CrashPath>", SettingsXml);

            // The crash prompt comes before the calendars load, so the test does not wait for
            // them.
            var window = await OpenMainWindow(waitForCalendars: false);
            await Answer(window, "crashed last time");
            var report = await Owned<SubmitReport>(window);
            // Once the report window is open, the crash path is cleared, so the offer is not made
            // again.
            await Until(() => Settings.Instance.CrashPath == "");
            report.Close();
            window.Close();
        }
    }
}
