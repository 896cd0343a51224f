using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.VisualTree;
using Base;
using Bulk_Edit_Calendar_Events_WPF;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Google.Apis.Auth.OAuth2;
using Tests.Shared;
using Xunit;

namespace NewUI.Tests
{
    /// <summary>
    /// One stub server for every window test; it also answers the start-up connectivity probe.
    /// </summary>
    [CollectionDefinition("stub server")]
    public class StubServerCollection : ICollectionFixture<StubServerProcess>
    {
    }

    /// <summary>
    /// Opens the program's own main window signed in, and finds, clicks and waits for what the
    /// windows show. Links go to a stand-in xdg-open that records them.
    /// </summary>
    public static class WindowTestKit
    {
        /// <summary>
        /// The HOME TestApp set up, under which Base's folders lie.
        /// </summary>
        public static readonly string TestHome = Environment.GetEnvironmentVariable("HOME");

        public static readonly string OpenedLinks = Path.Combine(Path.GetTempPath(), $"bece-links-{Guid.NewGuid():N}.txt");

        static WindowTestKit()
        {
            string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"bece-bin-{Guid.NewGuid():N}")).FullName;
            string opener = Path.Combine(bin, "xdg-open");
            File.WriteAllText(opener, $"#!/bin/sh\necho \"$@\" >> '{OpenedLinks}'\n");
            File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public static string Links => File.Exists(OpenedLinks) ? File.ReadAllText(OpenedLinks) : "";

        public static string SettingsXml => File.ReadAllText(Path.Combine(CommonBase.UserSettings, "Settings.xml"));

        public static async Task<MainWindow> OpenMainWindow(bool signedIn = true, bool waitForCalendars = true)
        {
            CommonBase.DialogManager = new DialogManager(null);
            Settings.Instance.ShowDonationWindow = false;
            if (signedIn)
            {
                await GoogleSignIn.AuthorizeAsync("user", CommonBase.CredentialsDirectory);
            }
            else
            {
                Array.ForEach(Directory.GetFiles(CommonBase.CredentialsDirectory), File.Delete);
            }
            // Each main window adds its own handlers; only the newest one's should answer.
            CommonBase.OpenSubmitReportDialog = null;
            CommonBase.ShowAnnouncement = null;
            var window = new MainWindow(new BECEViewModel());
            // An update offered here would end the test process.
            CommonBase.RunUpdater = null;
            window.Show();
            if (waitForCalendars)
            {
                await Until(() => VM(window).Calendars.Any());
            }
            return window;
        }

        public static BECEViewModel VM(Window window) => (BECEViewModel)window.DataContext;

        public static async Task Until(Func<bool> condition, int milliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                await Task.Delay(50);
            }
        }

        public static async Task<T> Owned<T>(Window owner) where T : Window
        {
            await Until(() => owner.OwnedWindows.OfType<T>().Any());
            return owner.OwnedWindows.OfType<T>().Last();
        }

        /// <summary>
        /// Waits for the message dialog showing text and presses its first button.
        /// </summary>
        public static async Task Answer(Window owner, string text)
        {
            await Until(() => owner.OwnedWindows.OfType<Dialog>().Any(d => ((DialogViewModel)d.DataContext).Message.Contains(text)));
            ((DialogViewModel)owner.OwnedWindows.OfType<Dialog>().First(d => ((DialogViewModel)d.DataContext).Message.Contains(text)).DataContext).Button1Click();
        }

        /// <summary>
        /// Runs a view button's command, as a click does.
        /// </summary>
        public static void Click(Window window, string content)
        {
            var button = window.GetVisualDescendants().OfType<Button>().First(b => b.IsEffectivelyVisible && (b.Content as string) == content);
            Assert.True(button.IsEffectivelyEnabled && button.Command.CanExecute(button.CommandParameter));
            button.Command.Execute(button.CommandParameter);
        }
    }
}
