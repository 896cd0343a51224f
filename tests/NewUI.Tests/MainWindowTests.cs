using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Styling;
using Avalonia.VisualTree;
using Base;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Xunit;
using static NewUI.Tests.WindowTestKit;

namespace NewUI.Tests
{
    [Collection("stub server")]
    public class MainWindowTests
    {
        [AvaloniaFact]
        public async Task Main_window_opens_with_its_tabs_and_loads_the_calendars_from_the_server()
        {
            var window = await OpenMainWindow(signedIn: false, waitForCalendars: false);
            // Never signed in: the program says so first, then signs in and loads the calendars.
            await Answer(window, "needs to be authorized");
            await Until(() => VM(window).Calendars.Any());

            var tabs = window.FindControl<TabControl>("tabControl").Items.Cast<TabItem>().Select(t => (string)t.Header);
            Assert.Equal(new[] { "Search", "Filter", "Editor", "Creator", "Log" }, tabs);
            Assert.Equal(new[] { "Team calendar", "user@example.com" }, VM(window).Calendars.Select(c => c.Summary));
            Assert.Equal("user@example.com", VM(window).SelectedCalendar.Summary);
            window.Close();
        }

        [AvaloniaFact]
        public async Task Toolbar_keys_banner_and_links_do_their_jobs_and_exit_saves()
        {
            var window = await OpenMainWindow();
            var vm = VM(window);

            // Enter runs the tab's default button (Get events); Ctrl+Tab goes to the next tab.
            window.KeyPressQwerty(PhysicalKey.Enter, RawInputModifiers.None);
            await Until(() => vm.EventCheckItems.Count == 11);
            window.KeyPressQwerty(PhysicalKey.Tab, RawInputModifiers.Control);
            Assert.Equal("Filter", ((TabItem)window.FindControl<TabControl>("tabControl").SelectedItem).Header);

            // The theme toggle is saved and applied, and the toolbar icons follow it.
            var before = Settings.Instance.ApplicationTheme;
            var themeButton = window.GetVisualDescendants().OfType<ImageButton>().First();
            themeButton.Command.Execute(null);
            Assert.NotEqual(before, Settings.Instance.ApplicationTheme);
            Assert.Contains($"<ApplicationTheme>{Settings.Instance.ApplicationTheme}<", SettingsXml);
            var dark = Settings.Instance.ApplicationTheme == ApplicationTheme.Dark;
            Assert.Equal(dark ? ThemeVariant.Dark : ThemeVariant.Light, Application.Current.RequestedThemeVariant);
            Assert.Same(dark ? themeButton.LightImageSource : themeButton.DarkImageSource, themeButton.FindControl<Image>("Image").Source);

            // Export the checked events and the log.
            vm.EventCheckItems[1].IsChecked = true;
            vm.ExportEvents();
            await Answer(window, "exported to");
            vm.ExportLog();
            await Answer(window, "exported to");
            var exported = Directory.GetFiles(CommonBase.LogDirectory, "Exported Events*.json");
            Assert.Contains(vm.EventCheckItems[1].Event.Summary, File.ReadAllText(exported.Last()));
            Assert.NotEmpty(Directory.GetFiles(CommonBase.LogDirectory, "Log (*).log"));

            // Switching calendars with events checked asks first; Yes empties the lists and the new
            // calendar's access applies, as it does on the next switch.
            var access = Settings.Instance.MinCalendarAccess;
            vm.DeselectAllEvents();
            Settings.Instance.MinCalendarAccess = CalendarAccessRole.Reader;
            await vm.GetCalendars();
            vm.EventCheckItems[1].IsChecked = true;
            vm.SelectedCalendar = vm.Calendars.First(c => c.AccessRole == "reader");
            await Answer(window, "switch calendars");
            await Until(() => vm.IsReadOnlyWarningVisible && !vm.EventCheckItems.Any());
            Assert.False(vm.CreatorTabVM.IsCreatorTabEnabled);
            // The dialog's flag is cleared just after the lists, so the next switch may need a retry
            await Until(() => (vm.SelectedCalendar = vm.Calendars.First(c => c.AccessRole == "owner")) != null && !vm.IsReadOnlyWarningVisible);
            Settings.Instance.MinCalendarAccess = access;

            // The banner's click runs its action; the links and the help PDF open.
            vm.Annoucement = new AnnouncementArgs { Message = "News", Color = "#3268a8", Url = "http://www.product.example/news" };
            vm.Annoucement.Action += () => Bulk_Edit_Calendar_Events_WPF.Common.OpenURLForAnyPlatform(vm.Annoucement.Url);
            Click(window, "Buy me a coffee");
            Click(window, "Discord");
            vm.OpenGoogleCalendar();
            vm.OpenHelp();
            window.GetVisualDescendants().OfType<Button>().First(b => b.Content is TextBlock t && t.Text == "News").Command.Execute(null);
            await Until(() => Links.Contains("product.example/news") && Links.Contains("Help.pdf"));
            Assert.Contains("ko-fi", Links);
            Assert.Contains("discord", Links);
            Assert.Contains("calendar.google.com", Links);
            Assert.True(File.ReadAllBytes(Path.Combine(CommonBase.UserSettings, "Help.pdf")).Length > 0);

            // Closing saves each tab's remembered state.
            vm.SearchTabVM.RememberSettings = true;
            vm.SearchTabVM.SearchQuery = "standup";
            window.Close();
            Assert.Contains("<SearchQuery>standup</SearchQuery>", SettingsXml);
        }
    }
}
