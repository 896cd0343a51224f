/*
 * Runs the main window: the view-model constructor links view-model events and shared static hooks
 * to window actions, then runs startup checks when the window opens. Those hooks cover
 * screenshots, cursor, tab selection, dialogs, report dialog, announcements, updater and log
 * updates. The Opened handler closes the loading screen, makes this window the parent of dialogs,
 * offers a crash report and quits if there is no internet. It asks for authorization when the
 * credentials folder is empty and starts Google Calendar authorization in the background, loading
 * calendars when it succeeds. Log text is copied into the "log" editor line by line, and its
 * colour spans go into a shared RichTextModel that the colorizer added in SetDefaults draws from.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using AvaloniaEdit;
using AvaloniaEdit.Highlighting;
using AvaloniaEdit.Rendering;
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Settings = Base.Settings;

namespace Bulk_Edit_Calendar_Events_WPF
{
    public class MainWindow : Window
    {
        /// <summary>
        /// Set only by the view-model constructor; the authorization continuation uses it to load
        /// calendars.
        /// </summary>
        private BECEViewModel viewModel;

        /// <summary>
        /// Only loads the XAML; the view-model constructor chains here so controls exist before
        /// SetDefaults calls FindControl.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public MainWindow(BECEViewModel viewModel) : this()
        {
            DataContext = this.viewModel = viewModel;

            // In the designer only DataContext is set; no hooks, dialogs or startup checks run.
            if (!Avalonia.Controls.Design.IsDesignMode)
            {
                SetToolbarActions(viewModel);
                SetDefaults(viewModel);

                viewModel.TakeScreenshot += TakeScreenshot;
                viewModel.SetCursor += (cursor) => this.Cursor = cursor;
                viewModel.SelectTabByName += (tab) =>
                {
                    TabControl tabControl = this.FindControl<TabControl>("tabControl");
                    // Picks the tab whose Header string equals the given name; with no match
                    // SelectedItem becomes null.
                    tabControl.SelectedItem = tabControl.Items.Cast<TabItem>().FirstOrDefault(t => (string)t.Header == tab);
                };

                ThemeManager.Instance.MonitorTheme(this);
                Closing += (sender, args) => viewModel.WindowClosing();
                Opened += MainWindow_Opened;
            }
        }

        private async void MainWindow_Opened(object sender, EventArgs e)
        {
            // Dialogs shown after this line are parented to this window.
            Loading.CloseLoadingScreen();
            (CommonBase.DialogManager as DialogManager).Parent = this;

            if (!string.IsNullOrEmpty(Settings.Instance.CrashPath))
            {
                // Whatever the answer, CrashPath is cleared and saved, so the prompt appears once
                // per crash. On Yes, Exception.json is read from the crash folder if present and
                // passed to the report hook that SetDefaults registered.
                await CommonBase.DialogManager.Show("Error Encountered", "Looks like the application crashed last time it was used. Do you want to send a report to the developer?", BECEDialogButtons.YesNo)
                .ContinueWith(task =>
                {
                    if (task.Result == BECEDialogResult.Yes)
                    {
                        SerializableException relatedException = null;
                        string exceptionFile = Path.Combine(Settings.Instance.CrashPath, "Exception.json");
                        if (File.Exists(exceptionFile))
                        {
                            relatedException = SerializableException.ReadFromFile(Path.Combine(Settings.Instance.CrashPath, "Exception.json"));
                        }

                        CommonBase.OpenSubmitReportDialog?.Invoke(BugOrFeature.Bug, "", Settings.Instance.CrashPath, relatedException);
                    }

                    Settings.Instance.CrashPath = "";
                    Settings.SaveSettings();
                });
            }

            if (!CommonBase.HasValidInternetConnection)
            {
                // Once OK is pressed the process exits with code 1, so nothing below runs without
                // a connection.
                await CommonBase.DialogManager.Show("No Internet Connection!", "This program requires an internet connection to work. The program will now quit", "OK", BECEDialogResult.OK, "", BECEDialogResult.None)
                    .ContinueWith(task =>
                    {
                        Environment.Exit(1);
                    });
            }

            // Stops the donation window from opening twice in one startup.
            bool donationWindowShown = false;
            // An empty credentials folder is treated as first use: the donation window (if
            // enabled) and then the browser-authorization notice.
            if (!Directory.GetFiles(CommonBase.CredentialsDirectory).Any())
            {
                if (Settings.Instance.ShowDonationWindow)
                {
                    donationWindowShown = true;
                    await OpenDonationWindow();
                }

                await CommonBase.DialogManager.Show("Authorization required", "This program needs to be authorized in order to make changes to your calendar. An auth window will be opened in your browser", "OK", BECEDialogResult.OK, "", BECEDialogResult.None);
            }
            
            // Not awaited, so authorization runs while this method goes on to the donation window.
            // An AuthorizationFailedException inside the fault gets its own dump; any other fault
            // is dumped whole. A true result loads calendars on the UI thread, since the
            // continuation may run elsewhere; false does nothing.
            GCalAPIHelper.Instance.AuthAsync(CommonBase.CredentialsDirectory).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    if (task.Exception != null)
                    {
                        if (task.Exception.InnerException != null && task.Exception.InnerException is AuthorizationFailedException err)
                        {
                            ExceptionHandling.DumpAuthFailedException(err);
                        }
                        else
                        {
                            ExceptionHandling.DumpException(task.Exception, true);
                        }
                    }
                }
                else if (task.Result)
                {
                    Common.InvokeOnUIThreadAsync(() => viewModel.GetCalendars());
                }
            });

            // Covers users who already had credentials, or a first run where the window was
            // skipped.
            if (Settings.Instance.ShowDonationWindow && !donationWindowShown)
            {
                await OpenDonationWindow();
            }
        }

        private void SetToolbarActions(BECEViewModel viewModel)
        {
            viewModel.OpenDonationDialog += async () => { await OpenDonationWindow(); };
            viewModel.OpenSettingsDialog += async () =>
            {
                GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_Settings");
                Windows.Settings settings = new Windows.Settings(new SettingsViewModel());
                await settings.ShowDialog(this);
            };
        }

        private void SetDefaults(BECEViewModel viewModel)
        {
            // Handlers for shared static hooks; each creates its window on the UI thread, because
            // callers such as the crash-report continuation may be on another thread.
            CommonBase.OpenSubmitReportDialog += async (bugOrFeature, description, dumpedFiles, relatedException) =>
            {
                await Common.InvokeOnUIThreadAsync(() =>
                {
                    SubmitReport submit = new SubmitReport(new SubmitReportViewModel(bugOrFeature, description, dumpedFiles, relatedException));
                    return submit.ShowDialog();
                });
            };
            // Only the first announcement is kept; later ones are ignored while one is set on the
            // view model.
            CommonBase.ShowAnnouncement += (announcement) =>
            {
                if (viewModel.Annoucement == null)
                {
                    announcement.Action += () => Common.OpenURLForAnyPlatform(announcement.Url);
                    viewModel.Annoucement = announcement;
                }
            };
            CommonBase.RunUpdater += async (updateUrl) =>
            {
                await Common.InvokeOnUIThreadAsync(() =>
                {
                    Updater updater = new Updater(new UpdaterViewModel(updateUrl));
                    return updater.ShowDialog();
                });
            };

            // Hyperlink detection is turned off, and the colorizer draws spans from richTextModel,
            // which AppendTextWithColor fills. The log handler ignores its argument; UpdateLogBox
            // rereads Logger.LogContents on the UI thread.
            TextEditor logBox = this.FindControl<TextEditor>("log");
            logBox.TextArea.TextView.Options.EnableHyperlinks = false;
            logBox.TextArea.TextView.Options.EnableEmailHyperlinks = false;
            logBox.TextArea.TextView.LineTransformers.Add(new RichTextColorizer(richTextModel));
            Logger.UpdateLogBox += (string logContents) => Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() => UpdateLogBox(), Avalonia.Threading.DispatcherPriority.Normal);
            // MaxRetries scaled by 1000, e.g. a setting of 5 gives 5000.
            GCalAPIHelper.Instance.MaximumBackoffDuration = Settings.Instance.MaxRetries * 1000;
            Title += $" (v{CommonBase.ApplicationVersion})";

            Logger.Log("Checking for new version asynchronously...", "SetDefaults");
            LicensingServer.StartupRequestAsync();

            // Must run before CheckForPreviousUpdate, which clears Updating.
            // ShowStartupAnnouncement is cleared and saved so the banner shows only once.
            if (Settings.Instance.Updating || Settings.Instance.ShowStartupAnnouncement)
            {
                viewModel.Annoucement = new AnnouncementArgs
                {
                    Message = "Welcome to the new version! Click here to give your feedback",
                    Color = "#3268a8",
                    Url = $"https://docs.google.com/forms/d/e/FEEDBACK_FORM_ID/viewform?usp=pp_url&entry.1172648={CommonBase.ApplicationVersion}"
                };

                // Reads the URL from whichever announcement is on the view model at click time.
                viewModel.Annoucement.Action += () => Common.OpenURLForAnyPlatform(viewModel.Annoucement.Url);

                Settings.Instance.ShowStartupAnnouncement = false;
                Settings.SaveSettings();
            }

            CheckForPreviousUpdate();

            Logger.Log("Done initializing program", "SetDefaults");
            GoogleAnalytics.Event(TrackCategories.SOFTWARE, "Startup", CommonBase.ApplicationVersion);
            GoogleAnalytics.Screen("Search");
        }
        private void CheckForPreviousUpdate()
        {
            if (Settings.Instance.Updating)
            {
                Settings.Instance.Updating = false;
                Settings.SaveSettings();
                Logger.Log("Set \"Updating\" key to false", "CheckForPreviousUpdate");
            }
        }

        public async Task OpenDonationWindow()
        {
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_Donation");

            Donation donation = new Donation(new DonationViewModel());
            await donation.ShowDialog(this);
        }
        /// <summary>
        /// A left click on a panel toggles the CheckEvent bound to it; the sender must be a Panel
        /// whose DataContext is a CheckEvent.
        /// </summary>
        public void Event_PointerPressed(object sender, PointerPressedEventArgs e)
        {
            PointerPoint pointer = e.GetCurrentPoint(this);
            if (pointer.Properties.IsLeftButtonPressed)
            {
                CheckEvent checkEvent = (sender as Panel).DataContext as CheckEvent;
                checkEvent.IsChecked = !checkEvent.IsChecked;
            }
        }

        public void SelectedTabChanged(object sender, SelectionChangedEventArgs e)
        {
            // Checking the source skips SelectionChanged events that bubble up from lists inside
            // tabs, so only real tab changes are reported as screens.
            if (e.Source as TabControl is TabControl tabControl)
            {
                GoogleAnalytics.Screen((tabControl.SelectedItem as TabItem).Header.ToString());
            }
        }

        /// <summary>
        /// Rereads the whole log on each call and appends only lines whose text is not already in
        /// the editor. The timestamp is the prefix up to and including the first ']'; with no ']',
        /// IndexOf gives -1 and the prefix is empty.
        /// </summary>
        private void UpdateLogBox()
        {
            TextEditor logBox = this.FindControl<TextEditor>("log");
            var splitLog = Logger.LogContents.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).ToList();

            foreach (string line in splitLog)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                string dateTime = line.Substring(0, line.IndexOf(']') + 1);
                bool lineHasMatchingTuple = false;
                // The first marker pair found in the line wins; break stops the search.
                foreach (var (beginningMarker, endingMarker, color) in Logger.LogColors)
                {
                    if (line.Contains(beginningMarker) && line.Contains(endingMarker))
                    {
                        lineHasMatchingTuple = true;
                        // Markers are removed before the check because the editor holds the text
                        // without them.
                        if (!logBox.Text.Contains(line.Replace(beginningMarker, "").Replace(endingMarker, "")))
                        {
                            AppendTextWithColor(dateTime, ExtensionMethods.Convert(System.Drawing.Color.LightBlue));

                            // Length is end-marker index minus begin-marker index plus 2, so with
                            // begin at 10 and end at 15 the span covers 7 characters, 10 through
                            // 16, ending two characters past the start of the ending marker.
                            string textToColor = line.Substring(line.IndexOf(beginningMarker), line.IndexOf(endingMarker) - line.IndexOf(beginningMarker) + 2);
                            // Index 0 is the text before the span; index 1 is the text after it,
                            // up to any repeat of the span.
                            string before = line.Split(new string[] { textToColor }, StringSplitOptions.None)[0];
                            string after = line.Split(new string[] { textToColor }, StringSplitOptions.None)[1];

                            // before still starts with the timestamp, which has already been
                            // written in its own colour.
                            AppendTextWithColor(before.Replace(dateTime, ""), ExtensionMethods.Convert(System.Drawing.Color.White));
                            AppendTextWithColor(textToColor.Replace(beginningMarker, "").Replace(endingMarker, ""), ExtensionMethods.Convert(color));
                            AppendTextWithColor(after, ExtensionMethods.Convert(System.Drawing.Color.White));

                            logBox.AppendText(Environment.NewLine);
                        }
                        break;
                    }
                }

                // Unmarked lines get a light-blue timestamp and white text.
                if (!lineHasMatchingTuple && !logBox.Text.Contains(line))
                {
                    AppendTextWithColor(dateTime, ExtensionMethods.Convert(System.Drawing.Color.LightBlue));
                    AppendTextWithColor(line.Substring(dateTime.Length), ExtensionMethods.Convert(System.Drawing.Color.White));
                    logBox.AppendText(Environment.NewLine);
                }
            }

            // Places the caret on the last line of the log.
            logBox.TextArea.Caret.Line = logBox.LineCount;
        }

        /// <summary>
        /// Offsets index the whole editor document. After appending "abc" to 20 characters, the
        /// range starts at 23 - 3 = 20 with length 3.
        /// </summary>
        private RichTextModel richTextModel = new RichTextModel();
        private void AppendTextWithColor(string text, Avalonia.Media.Color color)
        {
            TextEditor logBox = this.FindControl<TextEditor>("log");

            logBox.AppendText(text);
            richTextModel.ApplyHighlighting(logBox.Text.Length - text.Length, text.Length, new HighlightingColor()
            {
                Foreground = new SimpleHighlightingBrush(color)
            });
        }

        private Screenshot TakeScreenshot()
        {
            return Screenshot.TakeScreenshot(this);
        }
    }
}
