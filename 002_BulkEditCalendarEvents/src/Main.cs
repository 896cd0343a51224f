/*
 * Drives the main window of a tool that works on Google Calendar events in bulk. It authorizes
 * against the Calendar API, lists the user's calendars and searches events in the selected one.
 * The user checks events by hand or with the Filter tab, and the Editor tab applies a chain of
 * edits to each checked event while recording undo steps. The Creator tab builds a list of
 * occurrences and hands it to a helper that creates the events. foundEvents holds the latest
 * search result and filteredEvents holds its checked subset. The checked list box shows one or the
 * other, depending on showOnlyFilteredEvents, so most handlers rebuild the box and both lists
 * together. Getting calendars must come first, because it authorizes and sets SelectedCalendar;
 * searching, editing and undo all depend on those.
 */
using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;
using Newtonsoft.Json;
using Base;
using System.ComponentModel;

namespace Bulk_Edit_Calendar_Events
{
    public partial class Main : Form
    {
        #region Fields, Enums and other various declarations
        /// <summary>
        /// Flashes the Get Calendars button until calendars have been retrieved.
        /// </summary>
        private Timer flashTimer = new Timer();

        /// <summary>
        /// List of events found by call to GetEventsBtn_Click.
        /// </summary>
        private List<Google.Apis.Calendar.v3.Data.Event> foundEvents = new List<Google.Apis.Calendar.v3.Data.Event>();
        /// <summary>
        /// List of user-filtered events.
        /// </summary>
        private List<Google.Apis.Calendar.v3.Data.Event> filteredEvents = new List<Google.Apis.Calendar.v3.Data.Event>();
        /// <summary>
        /// If "true", only events in filteredEvents are displayed in the checklist.
        /// </summary>
        private bool showOnlyFilteredEvents = false;

        /// <summary>
        /// Set by UpdateControlTabStops to the main action button of the visible tab, and clicked
        /// by ProcessCmdKey when Enter is pressed. On the Log tab it stays null, so Enter is then
        /// swallowed without any click.
        /// </summary>
        private Button defaultButtonForCurrentTab = null;

        /// <summary>
        /// No getter/setter needed
        /// </summary>
        public RecurrenceEditor RecurrenceEditor = new RecurrenceEditor("", MonthRepeat.ByDayOfMonth);

        /// <summary>
        /// Reference to calendar currently selected by user in box, null if none selected.
        /// </summary>
        public CalendarListEntry SelectedCalendar;

        /// <summary>
        /// List to hold dates entered to be created
        /// </summary>
        private List<Occurrence> creationDates = new List<Occurrence>();

        #region Dictionaries to enable undo functionality
        /// <summary>
        /// Index of the last event checked in the current session (to allow for shift clicking).
        /// </summary>
        private int lastCheckedIndex = -1;

        /// <summary>
        /// Created in InitializeDefaultValues with a reference to this form. Each of its Edit
        /// methods takes the event by ref and may return undo instructions; buttonApplyEditor_Click
        /// collects these per event.
        /// </summary>
        private EventEditorHelper eventEditorHelper;

        /// <summary>
        /// Event Id / All Actions followed in order to edit that event so that it can be undone if needed.
        /// </summary>
        private Dictionary<string, List<UndoInstructions>> undoList = new Dictionary<string, List<UndoInstructions>>();

        /// <summary>
        /// Turns the rule text, quantity, start date and all-day flag into occurrences, which
        /// buttonExecuteRule_Click appends to creationDates.
        /// </summary>
        private CreatorRuleHelper creatorRuleHelper;
        /// <summary>
        /// Receives the form's field values and creationDates when events are created. Its progress
        /// callbacks are wired to this form's progress bar in InitializeDefaultValues.
        /// </summary>
        private EventCreatorHelper eventCreatorHelper;

        /// <summary>
        /// Built and added to the Editor tab in InitializeDefaultValues, so it is null until then.
        /// The first UpdateControlTabStops call in the constructor does not touch it, because the
        /// Search tab is the one selected at that point.
        /// </summary>
        public EditorControls editorControls;
        #endregion
        #endregion

        #region Form initialization and shutdown
        public Main()
        {
            // Must run first, since every later step reads or wires designer-created controls.
            InitializeComponent();

            // Supplies the shared CommonBase layer with a way to open the report dialog. Each
            // request builds a modal SubmitReport from the given kind, description, dumped files
            // and exception.
            CommonBase.OpenSubmitReportDialog += (bugOrFeature, description, dumpedFiles, relatedException) =>
            {
                var submitReport = new SubmitReport(bugOrFeature, description, dumpedFiles, relatedException);
                submitReport.ShowDialog();
            };

            // Likewise, an update request from the shared layer opens a modal Updater for the
            // given address.
            CommonBase.RunUpdater += (updateUrl) =>
            {
                var updater = new Updater(updateUrl);
                updater.ShowDialog();
            };

            // The logger pushes changes to UpdateLogBox, which rereads the whole log each time.
            Logger.UpdateLogBox += UpdateLogBox;
            // UpdateLogBox does nothing until the log box has a window handle. Once the handle is
            // created, the logger is asked to refresh its output locations.
            richTextBoxLog.HandleCreated += (sender, args) =>
            {
                Logger.UpdateLogLocations();
            };

            // When the settings change, the Creator tab is shown or hidden to match the
            // ShowCreatorTab setting.
            Settings.OnSettingsUpdated += UpdateTabControl;

            // First tab-order pass, run before the helpers and editor controls exist; it is
            // repeated after InitializeDefaultValues.
            UpdateControlTabStops();

            // The retry setting is multiplied by 1000 before it becomes the maximum backoff
            // duration, so a setting of 5 gives 5000.
            GCalAPIHelper.Instance.MaximumBackoffDuration = Settings.Instance.MaxRetries * 1000;

            // Appends the application version in parentheses to the window title set by the
            // designer.
            Text += string.Format(" (v{0})", CommonBase.ApplicationVersion);

            // The donation window is modal, so construction pauses here until the user closes it.
            if (Settings.Instance.ShowDonationWindow)
            {
                var dw = new DonationWindow();
                dw.ShowDialog();
            }

            Logger.Log("Checking for new version asynchronously...", ".ctor", true);
            // Starts the startup request without waiting for it; the log line above notes that the
            // version check runs in the background.
            LicensingServer.StartupRequestAsync();

            // Runs before the flash timer and defaults, so help files left over from an update are
            // removed early.
            CheckForPreviousUpdate();

            // Every 750 ms the Get Calendars button toggles its look until calendars have been
            // loaded; FlashTimer_Tick stops the timer itself.
            flashTimer.Interval = 750;
            flashTimer.Tick += FlashTimer_Tick;
            flashTimer.Start();

            // Creates the helpers and editor control, fills the search and timezone controls, and
            // restores saved tab settings.
            InitializeDefaultValues();

            // Second pass: editorControls now exists, and the Creator tab may have been removed,
            // so the tab order is rebuilt.
            UpdateControlTabStops();

            Logger.Log("Done initializing program", ".ctor", true);
            GoogleAnalytics.Event(TrackCategories.Diagnostics, "Startup", CommonBase.ApplicationVersion);
            // Reports the tab that is open at startup; later changes are reported from
            // tabControl_SelectedIndexChanged.
            GoogleAnalytics.Screen(tabControl.SelectedTab.Text);

            // The internet check and the new-UI prompt wait until the window is first shown, not
            // until construction ends.
            Shown += Main_Shown;
        }

        private void Main_Shown(object sender, EventArgs e)
        {
            // Without a connection, a message is shown and the process exits with code 1 in the
            // dialog's continuation.
            if (!CommonBase.HasValidInternetConnection)
            {
                CommonBase.DialogManager.Show("This program requires an internet connection to work. The program will now quit")
                    .ContinueWith((result) =>
                    {
                        Environment.Exit(1);
                    });
            }

            // Runs right after the connection dialog is requested, without waiting for that
            // dialog's continuation.
            SuggestNewUI();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Closes the Loading form once this window has loaded.
            Loading.CloseForm();
        }

        private void UpdateLogBox(string logContents)
        {
            // Updates that arrive before the box's handle exists are dropped. Later calls still
            // show those lines, because every call rescans the full log.
            if (richTextBoxLog != null && richTextBoxLog.IsHandleCreated)
            {
                // BeginInvoke queues the work on the box's UI thread and returns at once, so the
                // logger is not blocked by painting.
                richTextBoxLog.BeginInvoke((MethodInvoker)(() =>
                {
                    // Reads Logger.LogContents in full and splits it on newlines, then appends
                    // only the lines whose text is not already in the box. A line whose text
                    // already appears somewhere in the box is therefore not added again.
                    var linesInLog = Logger.LogContents
                        .Split(new string[] { Environment.NewLine }, StringSplitOptions.None)
                        .ToList();
                    
                    foreach (var line in linesInLog)
                    {
                        if (string.IsNullOrEmpty(line))
                        {
                            continue;
                        }

                        // The timestamp is everything up to and including the first ']', so
                        // "[10:02:03] Done" gives "[10:02:03]". A line without ']' gives an empty
                        // timestamp, because IndexOf returns -1 and adding 1 gives a length of 0.
                        var timestamp = line.Substring(0, line.IndexOf(']') + 1);

                        bool hasCustomColor = false;
                        // Each LogColors entry holds a start marker, an end marker and a color.
                        // Only the first entry whose two markers both occur in the line is used,
                        // because of the break below.
                        foreach (var logColor in Logger.LogColors)
                        {
                            if (line.Contains(logColor.Item1) && line.Contains(logColor.Item2))
                            {
                                hasCustomColor = true;
                                // The box holds lines with their markers removed, so the duplicate
                                // check strips the markers before searching.
                                if (!richTextBoxLog.Text.Contains(line.Replace(logColor.Item1, "").Replace(logColor.Item2, "")))
                                {
                                    AppendTextToLogBoxWithColor(timestamp, Color.LightBlue);

                                    // Takes the text from the start marker through 2 characters
                                    // past the end marker's index. With markers "<<" and ">>" in
                                    // "ab<<x>>c", the start is at 2 and the end at 5, so the
                                    // length is 5 - 2 + 2 = 5, giving "<<x>>".
                                    var coloredSection = line.Substring(line.IndexOf(logColor.Item1), line.IndexOf(logColor.Item2) - line.IndexOf(logColor.Item1) + 2);
                                    // Splitting on the marked section gives the text before it at
                                    // [0] and the text after it at [1].
                                    var beginning = line.Split(new string[] { coloredSection }, StringSplitOptions.None)[0];
                                    var end = line.Split(new string[] { coloredSection }, StringSplitOptions.None)[1];

                                    // The timestamp is already written in light blue, so it is
                                    // removed from the leading part before that part is appended.
                                    AppendTextToLogBoxWithColor(beginning.Replace(timestamp, ""), richTextBoxLog.ForeColor);
                                    AppendTextToLogBoxWithColor(coloredSection.Replace(logColor.Item1, "").Replace(logColor.Item2, ""), logColor.Item3);
                                    AppendTextToLogBoxWithColor(end, richTextBoxLog.ForeColor);
                                    richTextBoxLog.AppendText(Environment.NewLine);
                                }
                                break;
                            }
                        }

                        // Lines with no color markers get the same light-blue timestamp followed
                        // by the rest of the line in the default color.
                        if (!hasCustomColor && !richTextBoxLog.Text.Contains(line))
                        {
                            AppendTextToLogBoxWithColor(timestamp, Color.LightBlue);
                            AppendTextToLogBoxWithColor(line.Substring(timestamp.Length), richTextBoxLog.ForeColor);
                            richTextBoxLog.AppendText(Environment.NewLine);
                        }
                    }
                    
                    // Moves the caret to the end and scrolls there, so the newest entries stay in
                    // view.
                    richTextBoxLog.SelectionStart = richTextBoxLog.Text.Length;
                    richTextBoxLog.ScrollToCaret();
                }));
            }
        }

        private void AppendTextToLogBoxWithColor(string text, Color color)
        {
            // The appended text is selected and colored afterwards: mono's RichTextBox gives text
            // appended after an empty selection the color of the text before it. The color is
            // then reset so that plain AppendText calls use the default color.
            var start = richTextBoxLog.TextLength;
            richTextBoxLog.AppendText(text);
            richTextBoxLog.Select(start, text.Length);
            richTextBoxLog.SelectionColor = color;
            richTextBoxLog.Select(richTextBoxLog.TextLength, 0);
            richTextBoxLog.SelectionColor = richTextBoxLog.ForeColor;
        }

        /// <summary>
        /// Prompts the user to try the new WPF UI, if chosen, the new UI's settings will all be set
        /// and the program will start up the new UI.
        /// </summary>
        private void SuggestNewUI()
        {
            // Never prompts while a debugger is attached, or after the user has turned the prompt
            // off.
            if (Debugger.IsAttached || !Settings.Instance.ShowNewUIWindow)
            {
                return;
            }

            GoogleAnalytics.Event(TrackCategories.UserInterface, "Suggest new UI");

            var newUIArgs = new ShowDialogArgs();
            newUIArgs.Title = "Try the new UI?";
            newUIArgs.Message = "I've rewritten Bulk Edit Calendar Events to have a new, modern UI. Would you like to try it out?";
            newUIArgs.Button1Text = "Yes";
            newUIArgs.Button1Result = BECEDialogResult.Yes;
            newUIArgs.Button2Text = "No";
            newUIArgs.Button2Result = BECEDialogResult.No;
            newUIArgs.IsDontShowAgainVisible = true;
            // Ticking "don't show again" turns the setting off and saves it at once, whichever
            // button is then chosen.
            newUIArgs.DontShowAgainSet += (dontShow) =>
            {
                Settings.Instance.ShowNewUIWindow = !dontShow;
                Settings.SaveSettings();
            };

            // Result blocks until the user answers the dialog.
            var result = CommonBase.DialogManager.Show(newUIArgs).Result;
            if (result == BECEDialogResult.Yes)
            {
                GoogleAnalytics.Event(TrackCategories.UserInterface, "Suggest new UI", "NewUI_Accept");
                // Accepting switches the preference to the new UI and turns both startup windows
                // back on before the settings are saved.
                Settings.Instance.PreferWPF = true;
                Settings.Instance.ShowDonationWindow = true;
                Settings.Instance.ShowStartupAnnouncement = true;
                Settings.SaveSettings();
                // Starts the sibling executable whose path is this one with ".exe" replaced by
                // "_WPF.exe". For example, "Tool.exe" becomes "Tool_WPF.exe". This process then
                // exits with code 0, so the decline event below is only sent when the answer was
                // not Yes.
                Process.Start(Application.ExecutablePath.Replace(".exe", "_WPF.exe"));
                Environment.Exit(0);
            }

            GoogleAnalytics.Event(TrackCategories.UserInterface, "Suggest new UI", "NewUI_Deny");
        }

        /// <summary>
        /// This function initalizes default values because of the new way Settings work.
        /// A Settings default value can't be changed form the variable's declaration, so we
        /// must do it here.
        /// </summary>
        private void InitializeDefaultValues()
        {
            // The editor helper needs this form instance; the rule and creator helpers are created
            // without one.
            eventEditorHelper = new EventEditorHelper(this);
            creatorRuleHelper = new CreatorRuleHelper();

            eventCreatorHelper = new EventCreatorHelper();
            // The creator helper reports progress through events; these forward the size and each
            // step to the status-strip progress bar.
            eventCreatorHelper.ResetProgressBar += size => ResetProgressBar(size);
            eventCreatorHelper.IncrementProgressBar += val => IncrementProgressBar();

            // The editor panel is built in code and docked to the top of the Editor tab. Its
            // height ends 10 pixels above the Apply button's top, so the buttons along the bottom
            // stay uncovered. MainForm is assigned before Init is called.
            editorControls = new EditorControls();
            tabPageEditor.Controls.Add(editorControls);
            editorControls.Location = new Point(3, 3);
            editorControls.Dock = DockStyle.Top;
            editorControls.Height = buttonApplyEditor.Location.Y - 10;
            editorControls.MainForm = this;
            editorControls.Init();

            #region Creator tab
            // Drops the Creator tab when the setting hides it; UpdateTabControl puts it back if
            // the setting changes later.
            if (!Settings.Instance.ShowCreatorTab)
                tabControl.TabPages.Remove(tabPageCreator);
            #endregion

            #region Search tab
            // CheckedChanged only fires on a change, so the enabled state of each search input is
            // matched here to the checkbox states set in the designer.
            textBoxSearchQuery.Enabled = checkBoxSearchQuery.Checked;
            dateTimePickerStartDate.Enabled = checkBoxSearchStartDate.Checked;
            splitButtonSearchStart.Enabled = checkBoxSearchStartDate.Checked;
            dateTimePickerEndDate.Enabled = checkBoxSearchEndDate.Checked;
            splitButtonSearchEnd.Enabled = checkBoxSearchEndDate.Checked;
            numericUpDownEventQuantity.Enabled = checkBoxSearchMaxResults.Checked;
            // The selection label starts as "No events" until a search or selection refreshes it.
            labelSelectedNumber.Text = "No events";

            // Adds Today, Yesterday and Tomorrow shortcuts to the start-date and end-date split
            // buttons.
            PopulateSearchStartSplitButton();
            PopulateSearchEndSplitButton();
            #endregion

            #region Global form fields
            // Sizes the progress bar to the strip; StatusStrip_Resize keeps that up to date
            // afterwards.
            toolStripProgressBar.Width = statusStrip.Width - 5;
            dateTimePickerCreateDate.Value = DateTime.Now;
            PopulateTimezones();
            // Saved search, filter and editor settings are restored last, after the helpers,
            // editor panel and timezone list exist.
            RestoreModalSettings();
            #endregion
        }

        /// <summary>
        /// Initializes the start date split button on the search tab.
        /// </summary>
        private void PopulateSearchStartSplitButton()
        {
            // Each shortcut sets the start picker to midnight of a day relative to today. Only the
            // date part is used when searching, so the time of day does not matter.
            var todayButton = splitButtonSearchStart.SplitMenuStrip.Items.Add("Today");
            todayButton.Click += (sender, args) =>
            {
                dateTimePickerStartDate.Value = DateTime.Today;
            };

            var yesterdayButton = splitButtonSearchStart.SplitMenuStrip.Items.Add("Yesterday");
            yesterdayButton.Click += (sender, args) =>
            {
                dateTimePickerStartDate.Value = DateTime.Today.AddDays(-1);
            };

            var tomorrowButton = splitButtonSearchStart.SplitMenuStrip.Items.Add("Tomorrow");
            tomorrowButton.Click += (sender, args) =>
            {
                dateTimePickerStartDate.Value = DateTime.Today.AddDays(1);
            };
        }

        /// <summary>
        /// Initializes the end date split button on the search tab.
        /// </summary>
        private void PopulateSearchEndSplitButton()
        {
            // Same three shortcuts for the end picker; start() extends whichever day is chosen to
            // 23:59:59.
            var todayButton = splitButtonSearchEnd.SplitMenuStrip.Items.Add("Today");
            todayButton.Click += (sender, args) =>
            {
                dateTimePickerEndDate.Value = DateTime.Today;
            };

            var yesterdayButton = splitButtonSearchEnd.SplitMenuStrip.Items.Add("Yesterday");
            yesterdayButton.Click += (sender, args) =>
            {
                dateTimePickerEndDate.Value = DateTime.Today.AddDays(-1);
            };

            var tomorrowButton = splitButtonSearchEnd.SplitMenuStrip.Items.Add("Tomorrow");
            tomorrowButton.Click += (sender, args) =>
            {
                dateTimePickerEndDate.Value = DateTime.Today.AddDays(1);
            };
        }

        /// <summary>
        /// Triggered each flash timer tick. Flashes Get Calendars Button between Standard and Flat.
        /// </summary>
        private void FlashTimer_Tick(object sender, EventArgs e)
        {
            // Once the calendar combo has items, the button returns to its standard look and the
            // timer stops for good.
            if (comboBoxCalendarSelector.Items.Count > 0)
            {
                buttonGetCalendars.FlatStyle = FlatStyle.Standard;
                flashTimer.Stop();
            }
            else
            {
                // Otherwise the button alternates between the standard look and a flat look with a
                // 2-pixel blue border. Each look lasts one 750 ms tick.
                if (buttonGetCalendars.FlatStyle == FlatStyle.Standard)
                {
                    buttonGetCalendars.FlatStyle = FlatStyle.Flat;
                    buttonGetCalendars.FlatAppearance.BorderColor = Color.Blue;
                    buttonGetCalendars.FlatAppearance.BorderSize = 2;
                }
                else
                {
                    buttonGetCalendars.FlatStyle = FlatStyle.Standard;
                }
            }
        }

        /// <summary>
        /// Fires when closing form, allows us to save user settings
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The tab settings are written into Settings first, so SaveSettings then stores them
            // to disk.
            SaveModalSettings();
            Settings.SaveSettings();
        }

        /// <summary>
        /// Checks if this program was recently updated and cleans a few things up if that is the case.
        /// </summary>
        private void CheckForPreviousUpdate()
        {
            // Opens the per-user registry key for writing, because it may be deleted below.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Bulk Edit Calendar Events", true);
            // Returns early only when the key exists, its "Updating" value is missing or false,
            // and the settings flag is also false. When the key is absent, this test fails, so the
            // cleanup below runs.
            if (key != null && (key.GetValue("Updating") == null || !Convert.ToBoolean(key.GetValue("Updating"))) && !Settings.Instance.Updating)
            {
                key.Close();
                return;
            }

            // The help PDFs are deleted so that the next help click writes fresh copies from the
            // embedded resources. pictureBoxHelp_Click and linkLabelRuleHelp_LinkClicked only
            // write a file when it is missing.
            try
            {
                var helpFile = Path.Combine(CommonBase.UserSettings, "Help.pdf");
                if (File.Exists(helpFile))
                    File.Delete(helpFile);
                // This is logged whether or not the file existed.
                Logger.Log("Deleted the old help file", "CheckForPreviousUpdate", true);

                var ruleHelpFile = Path.Combine(CommonBase.UserSettings, "RuleHelp.pdf");
                if (File.Exists(ruleHelpFile))
                    File.Delete(ruleHelpFile);
                Logger.Log("Deleted the old rule help file", "CheckForPreviousUpdate", true);
            }
            catch (Exception e)
            {
                // A failed delete is logged and the rest of the cleanup still runs.
                Logger.LogError("Could not delete the old helpfiles: ", e, "CheckForPreviousUpdate", true);
            }

            // Removing the subkey and clearing the settings flag together mean the next start
            // takes the early return, provided the key exists again by then.
            if (key != null)
            {
                key.Close();
                Registry.CurrentUser.DeleteSubKey("Bulk Edit Calendar Events");
            }

            Settings.Instance.Updating = false;
            Settings.SaveSettings();
            Logger.Log("Set \"Updating\" key to false", "CheckForPreviousUpdate", true);
        }

        /// <summary>
        /// A list of timezones that the user can choose from
        /// </summary>
        private void PopulateTimezones()
        {
            // Fills the creator's timezone combo from Timezone.PopulateTimezones and shows each
            // entry's DisplayName.
            var timezones = Timezone.PopulateTimezones()
                .ToArray();

            comboBoxCreatorTimezone.Items.AddRange(timezones);
            comboBoxCreatorTimezone.DisplayMember = "DisplayName";
            // The drop-down is as wide as the widest display name plus a vertical scrollbar, so no
            // name is cut off.
            comboBoxCreatorTimezone.DropDownWidth = timezones.Max(p => TextRenderer.MeasureText(p.DisplayName, comboBoxCreatorTimezone.Font).Width) + SystemInformation.VerticalScrollBarWidth;

            // Select first item
            comboBoxCreatorTimezone.SelectedIndex = 0;
        }

        public void UpdateTabControl()
        {
            // The Creator tab is re-inserted at index 3, after Search, Filter and Editor and
            // before Log. The Contains check stops it from being added twice.
            if (Settings.Instance.ShowCreatorTab)
            {
                if (!tabControl.TabPages.Contains(tabPageCreator))
                    tabControl.TabPages.Insert(3, tabPageCreator);
            }
            else
            {
                tabControl.TabPages.Remove(tabPageCreator);
            }
        }

        #region Teeny Little Stuff
        private void StatusStrip_Resize(object sender, EventArgs e)
        {
            // Keeps the progress bar 5 pixels narrower than the status strip whenever the strip
            // resizes.
            toolStripProgressBar.Width = statusStrip.Width - 5;
        }
        #endregion
        #endregion

        #region Saving and Reloading settings for Modal Dialogs
        private void RestoreModalSettings()
        {
            // Restores the Search, Filter and Editor tab settings from the stored settings, one
            // helper per tab.
            ModalSearchHelper.RestoreModalSearch(this);
            ModalFilterHelper.RestoreModalFilter(this);
            ModalEditorHelper.RestoreModalEditor(this);
        }

        private void SaveModalSettings()
        {
            // A failure while saving is dumped, and the form waits for the dump to finish so
            // FormClosing can go on to save the settings.
            try
            {
                ModalSearchHelper.SaveModalSearch(this);
                ModalFilterHelper.SaveModalFilter(this);
                ModalEditorHelper.SaveModalEditor(this);
            }
            catch (Exception e)
            {
                ExceptionHandling.DumpException(e).Wait();
            }
        }
        #endregion

        #region Search Tab
        private void buttonGetCalendars_Click(object sender, EventArgs e)
        {
            using (new CursorScoped(cursor => Cursor.Current = cursor, null))
            {
                // Old results are cleared first, because they belong to whichever calendar was
                // selected before.
                foundEvents.Clear();
                filteredEvents.Clear();
                checkedListBoxEvents.Items.Clear();
                labelSelectedNumber.Text = "No events";

                Logger.Log("Authorizing....", "GetCalendars");
                // authorized stays false if AuthAsync throws AuthorizationFailedException. That
                // exception is dumped, and the handler returns below.
                bool authorized = false;
                try
                {
                    // This blocks the UI thread until authorization finishes.
                    authorized = GCalAPIHelper.Instance.AuthAsync(CommonBase.CredentialsDirectory).GetAwaiter().GetResult();
                }
                catch (AuthorizationFailedException afe)
                {
                    ExceptionHandling.DumpAuthFailedException(afe, true);
                }

                if (!authorized)
                {
                    return;
                }
                Logger.Log("Done Authorizing.", "GetCalendars");
                Logger.Log("Getting your calendars...", "GetCalendars");

                List<CalendarListEntry> calendarList;
                try
                {
                    // Lists calendars at or above the minimum access role from the settings,
                    // passed as the enum's name.
                    calendarList = GCalAPIHelper.Instance.ListAllCalendars(Settings.Instance.MinCalendarAccess.ToString());
                    Logger.Log("Calendars retrieved (" + calendarList.Count.ToString() + ")", "GetCalendars");
                    Logger.Log("Calendar access setting: " + Settings.Instance.MinCalendarAccess.ToString(), "GetCalendars");
                }
                catch (Exception ex)
                {
                    // Any failure here is treated as a credentials problem. The handler authorizes
                    // once more and repeats the request; if the second request throws, the
                    // exception leaves this handler.
                    Logger.LogError("Problem with credentials: ", ex, "GetCalendars");
                    Logger.Log("Re-initializing credentials...", "GetCalendars");
                    try
                    {
                        authorized = GCalAPIHelper.Instance.AuthAsync(CommonBase.CredentialsDirectory).GetAwaiter().GetResult();
                    }
                    catch (AuthorizationFailedException afe)
                    {
                        ExceptionHandling.DumpAuthFailedException(afe, true);
                    }

                    if (!authorized)
                    {
                        return;
                    }
                    Logger.Log("Re-trying Calendar List Request", "GetCalendars");
                    calendarList = GCalAPIHelper.Instance.ListAllCalendars(Settings.Instance.MinCalendarAccess.ToString());
                }
                // The handler is detached while the data source is replaced, so binding cannot
                // trigger it with a half-built list. It is then called once by hand below.
                comboBoxCalendarSelector.SelectedIndexChanged -= comboBoxCalendarSelector_SelectedIndexChanged;
                // Calendars are shown sorted by their Summary (display name).
                comboBoxCalendarSelector.DataSource = calendarList.OrderBy(p => p.Summary).ToList();
                comboBoxCalendarSelector.DisplayMember = "Summary";
                // DefaultIfEmpty makes the width 0 plus the scrollbar width when there are no
                // calendars, instead of Max throwing on an empty sequence.
                comboBoxCalendarSelector.DropDownWidth = comboBoxCalendarSelector.Items.Cast<CalendarListEntry>().Select(p => TextRenderer.MeasureText(p.Summary, comboBoxCalendarSelector.Font).Width).DefaultIfEmpty().Max() + SystemInformation.VerticalScrollBarWidth;
                comboBoxCalendarSelector.SelectedIndexChanged += comboBoxCalendarSelector_SelectedIndexChanged;

                // Called with null arguments to set SelectedCalendar from the new first item.
                // filteredEvents was cleared above, so no confirmation appears.
                comboBoxCalendarSelector_SelectedIndexChanged(null, null);

                // Copy/move targets depend on the access setting. Owner lists only owned
                // calendars; Reader or Writer lists writer and owner calendars; any other value
                // leaves the list empty.
                editorControls.comboBoxCopyMoveCalendarSelector.Items.Clear();
                if (Settings.Instance.MinCalendarAccess == CalendarAccessRole.Owner)
                {
                    editorControls.comboBoxCopyMoveCalendarSelector.Items.AddRange(calendarList.Where(p => p.AccessRole == "owner").OrderBy(p => p.Summary).ToArray());
                }
                else if (Settings.Instance.MinCalendarAccess == CalendarAccessRole.Reader || Settings.Instance.MinCalendarAccess == CalendarAccessRole.Writer)
                {
                    editorControls.comboBoxCopyMoveCalendarSelector.Items.AddRange(calendarList.Where(p => p.AccessRole == "writer" || p.AccessRole == "owner").OrderBy(p => p.Summary).ToArray());
                }
                editorControls.comboBoxCopyMoveCalendarSelector.DisplayMember = "Summary";
                // The remembered target calendar is chosen once the calendars are listed, else the first one.
                var copyMoveCalendars = editorControls.comboBoxCopyMoveCalendarSelector.Items.Cast<CalendarListEntry>();
                editorControls.comboBoxCopyMoveCalendarSelector.SelectedItem = copyMoveCalendars.FirstOrDefault(p => Settings.Instance.ModalEditor.UseModalEditor && p.Id == Settings.Instance.ModalEditor.CopyMoveTargetCalendar) ?? copyMoveCalendars.FirstOrDefault();

                // With at least one calendar listed, searching is enabled and the button's
                // flashing look is reset; the timer stops on its next tick.
                if (comboBoxCalendarSelector.Items.Count > 0)
                {
                    buttonGetEvents.Enabled = true;
                    buttonGetCalendars.FlatStyle = FlatStyle.Standard;
                }

                CheckSelectedCalendarAccessRole();
                Logger.UpdateLogLocations();
            }
        }

        private void comboBoxCalendarSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Validation: Ask about overwriting any selected events first.
            // Switching calendars while events are checked asks for confirmation. Yes clears the
            // results; any other answer puts back the previous calendar.
            if (filteredEvents.Count > 0)
            {
                Logger.Log("Attempting to switch calendars while events are selected", "comboBoxCalendarSelector_SelectedIndexChanged", true);
                var result = CommonBase.DialogManager.Show("Cannot switch calendars while events are selected",
                    "You have some events selected for editing - are you sure you want to switch calendars?",
                    BECEDialogButtons.Button1Button2).Result;

                if (result == BECEDialogResult.Yes)
                {
                    foundEvents.Clear();
                    filteredEvents.Clear();
                    checkedListBoxEvents.Items.Clear();
                    labelSelectedNumber.Text = "No events";
                }
                else
                {
                    // The handler is detached while the old selection is restored, so restoring it
                    // does not run this check a second time.
                    comboBoxCalendarSelector.SelectedIndexChanged -= comboBoxCalendarSelector_SelectedIndexChanged;
                    comboBoxCalendarSelector.SelectedItem = SelectedCalendar;
                    comboBoxCalendarSelector.SelectedIndexChanged += comboBoxCalendarSelector_SelectedIndexChanged;
                    return;
                }
            }
            #endregion

            // The `as` cast leaves SelectedCalendar null when nothing is selected, and the method
            // then stops before logging.
            SelectedCalendar = comboBoxCalendarSelector.SelectedItem as CalendarListEntry;
            if (SelectedCalendar == null)
                return;
            Logger.Log("Selected calendar: " + SelectedCalendar.Summary + " (ID: " + SelectedCalendar.Id + ", Access level: " + SelectedCalendar.AccessRole + ")", "SetSelectedCalendar", true);
            CheckSelectedCalendarAccessRole();
        }

        void CheckSelectedCalendarAccessRole()
        {
            // Owner and writer calendars enable the Creator tab and full editing; reader calendars
            // disable creation and show the red warning. Any other role, or a null calendar,
            // leaves the current state as it is, so a role such as "freeBusyReader" changes
            // nothing.
            switch (SelectedCalendar?.AccessRole)
            {
                case "owner":
                case "writer":
                    tabPageCreator.Enabled = true;
                    editorControls.SetCalendarAccess(CalendarAccessRole.Writer);
                    labelReadOnlyWarning.Visible = false;
                    break;
                case "reader":
                    tabPageCreator.Enabled = false;
                    editorControls.SetCalendarAccess(CalendarAccessRole.Reader);
                    labelReadOnlyWarning.Visible = true;
                    break;
            }
        }
        #endregion

        #region Event Handling
        private void pictureBoxDeselect_Click(object sender, EventArgs e)
        {
            Logger.Log("Select none clicked", "SelectNone", true);
            // Switches back to showing every found event first. Rows 0 to foundEvents.Count - 1
            // then line up with the loop that unchecks them.
            setFilteredEventsState(false);
            for (int i = 0; i < foundEvents.Count; i++)
                checkedListBoxEvents.SetItemChecked(i, false);
            filteredEvents = new List<Google.Apis.Calendar.v3.Data.Event>();
            // Passing null for the sender only refreshes the count label.
            checkedListBox1_SelectedIndexChanged(null, null);
        }

        private void pictureBoxSelectAll_Click(object sender, EventArgs e)
        {
            Logger.Log("Select all clicked", "SelectAll", true);
            // Shows all found events, checks every row, and makes filteredEvents a copy of
            // foundEvents, so both lists hold the same events.
            setFilteredEventsState(false);
            for (int i = 0; i < foundEvents.Count; i++)
                checkedListBoxEvents.SetItemChecked(i, true);
            filteredEvents = new List<Google.Apis.Calendar.v3.Data.Event>(foundEvents);
            checkedListBox1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Opens a context menu that is used to re-sort events by a variety of means.
        /// </summary>
        private void pictureBoxSortEvents_Click(object sender, EventArgs e)
        {
            // Each sort option clears the box and re-adds either the checked subset or all found
            // events, depending on the current display mode. "Start date" re-adds the list in its
            // stored order, which is the order the search returned.
            var sortByStart = new MenuItem();
            sortByStart.Text = "Sort by start date (Default)";
            sortByStart.Click += (s, args) =>
            {
                checkedListBoxEvents.Items.Clear();
                if (showOnlyFilteredEvents)
                    checkedListBoxEvents.Items.AddRange(filteredEvents.ToArray());
                else
                    checkedListBoxEvents.Items.AddRange(foundEvents.ToArray());
                Logger.Log("Sorting events by start date", "SortEvents", true);
            };

            var sortByTitle = new MenuItem();
            sortByTitle.Text = "Sort by title";
            sortByTitle.Click += (s, args) =>
            {
                checkedListBoxEvents.Items.Clear();
                if (showOnlyFilteredEvents)
                    checkedListBoxEvents.Items.AddRange(filteredEvents.OrderBy(p => p.Summary).ToArray());
                else
                    checkedListBoxEvents.Items.AddRange(foundEvents.OrderBy(p => p.Summary).ToArray());
                Logger.Log("Sorting events by title", "SortEvents", true);
            };

            var sortByLocation = new MenuItem();
            sortByLocation.Text = "Sort by location";
            sortByLocation.Click += (s, args) =>
            {
                checkedListBoxEvents.Items.Clear();
                if (showOnlyFilteredEvents)
                    checkedListBoxEvents.Items.AddRange(filteredEvents.OrderBy(p => p.Location).ToArray());
                else
                    checkedListBoxEvents.Items.AddRange(foundEvents.OrderBy(p => p.Location).ToArray());
                Logger.Log("Sorting events by location", "SortEvents", true);
            };

            var sortByDescription = new MenuItem();
            sortByDescription.Text = "Sort by description";
            sortByDescription.Click += (s, args) =>
            {
                checkedListBoxEvents.Items.Clear();
                if (showOnlyFilteredEvents)
                    checkedListBoxEvents.Items.AddRange(filteredEvents.OrderBy(p => p.Description).ToArray());
                else
                    checkedListBoxEvents.Items.AddRange(foundEvents.OrderBy(p => p.Description).ToArray());
                Logger.Log("Sorting events by description", "SortEvents", true);
            };

            var sortMenu = new ContextMenu();
            sortMenu.MenuItems.Add(sortByStart);
            sortMenu.MenuItems.Add(sortByTitle);
            sortMenu.MenuItems.Add(sortByLocation);
            sortMenu.MenuItems.Add(sortByDescription);
            // The menu opens at offset (20, 20) inside the 20x20 icon, which is its bottom-right
            // corner.
            sortMenu.Show(sender as PictureBox, new Point(20, 20));
        }

        private void pictureBoxFilteredVisbility_Click(object sender, EventArgs e)
        {
            // Toggles between showing only checked events and showing all found events.
            setFilteredEventsState(!showOnlyFilteredEvents);
        }

        #region Global logic for filtering by checked state when necessary
        private void setFilteredEventsState(bool filtered)
        {
            // With no search results there is nothing to switch, and the mode flag is left
            // unchanged.
            if (foundEvents.Count == 0)
                return;
            // The selection handler edits filteredEvents, so it is detached while the box is
            // rebuilt and rechecked here.
            checkedListBoxEvents.SelectedIndexChanged -= checkedListBox1_SelectedIndexChanged;

            if (filtered)
            {
                toolTip1.SetToolTip(pictureBoxFilteredVisbility, "Show all events");

                // The box is rebuilt only when the mode actually changes, and is shown by Summary.
                // Check marks are reapplied either way.
                if (filtered != showOnlyFilteredEvents)
                {
                    checkedListBoxEvents.Items.Clear();
                    checkedListBoxEvents.Items.AddRange(filteredEvents.ToArray());
                    checkedListBoxEvents.DisplayMember = "Summary";
                    Logger.Log("Changing filtered visibility from " + showOnlyFilteredEvents.ToString() + " to " + filtered.ToString(), "setFilteredEventsState", true);
                }

                // In filtered mode every row is by definition a selected event, so rows 0 to
                // filteredEvents.Count - 1 are all checked.
                for (int i = 0; i < filteredEvents.Count; i++)
                    checkedListBoxEvents.SetItemChecked(i, true);
            }
            else
            {
                toolTip1.SetToolTip(pictureBoxFilteredVisbility, "Show only checked events");
                if (filtered != showOnlyFilteredEvents)
                {
                    checkedListBoxEvents.Items.Clear();
                    checkedListBoxEvents.Items.AddRange(foundEvents.ToArray());
                    checkedListBoxEvents.DisplayMember = "Summary";
                    Logger.Log("Changing filtered visibility from " + showOnlyFilteredEvents.ToString() + " to " + filtered.ToString(), "setFilteredEventsState", true);
                }

                // In full mode a row is checked only if its event is in filteredEvents, which
                // restores the selection after the box is rebuilt.
                for (int i = 0; i < foundEvents.Count; i++)
                    checkedListBoxEvents.SetItemChecked(i, filteredEvents.Contains(foundEvents[i]));
            }

            checkedListBoxEvents.SelectedIndexChanged += checkedListBox1_SelectedIndexChanged;
            // The flag is updated last, because both branches compare the requested mode with the
            // old one.
            showOnlyFilteredEvents = filtered;
        }
        #endregion

        private void checkedListBox1_MouseMove(object sender, MouseEventArgs e)
        {
            var point = e.Location;
            // IndexFromPoint returns -1 when the pointer is below the last row; the tooltip is
            // then left unchanged.
            int index = checkedListBoxEvents.IndexFromPoint(point);
            if (index >= 0)
            {
                var currentEvent = checkedListBoxEvents.Items[index] as Google.Apis.Calendar.v3.Data.Event;
                var toolTip = currentEvent.GetToolTip();
                // The tooltip is set only when its text changes, so moving within the same row
                // does not reset it.
                if (toolTip1.GetToolTip(checkedListBoxEvents) == toolTip)
                    return;
                toolTip1.SetToolTip(checkedListBoxEvents, toolTip);
            }
        }

        /// <summary>
        /// Handles the staus of the checkboxes next to events.
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null sender means the call came from code that only wants the count label
            // refreshed.
            if (sender != null)
            {
                var selectedEvent = (sender as CheckedListBox).SelectedItem as Google.Apis.Calendar.v3.Data.Event;
                if (selectedEvent == null)
                    return;

                string selectedId = selectedEvent.Id;

                // The box may be sorted, so the event's row is looked up in the box itself.
                // Unchecking a row in filtered mode removes the event from both the list and the box.
                if (showOnlyFilteredEvents)
                {
                    if (!checkedListBoxEvents.GetItemChecked(checkedListBoxEvents.Items.IndexOf(selectedEvent)))
                    {
                        filteredEvents.Remove(selectedEvent);
                        checkedListBoxEvents.Items.Remove(selectedEvent);
                    }
                }
                else
                {
                    if (checkedListBoxEvents.GetItemChecked(checkedListBoxEvents.Items.IndexOf(selectedEvent)))
                    {
                        // In full mode a checked row is added unless an event with the same Id is
                        // already selected, which prevents duplicates.
                        if (filteredEvents.Where(p => p.Id == selectedId).FirstOrDefault() == null)
                            filteredEvents.Add(selectedEvent);
                    }
                    else
                    {
                        filteredEvents.Remove(selectedEvent);
                    }
                }
            }

            // For example, 3 checked out of 10 found gives "(3 selected/10 total)".
            labelSelectedNumber.Text = string.Format("({0} selected/{1} total)", filteredEvents.Count, foundEvents.Count);
        }

        private void checkedListBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Nothing to toggle when no row is selected.
            if (checkedListBoxEvents.SelectedIndex == -1) return;

            // A left click whose X position is more than 13 pixels toggles the selected row's
            // check state through SetItemChecked. Clicks at 13 pixels or less are not handled
            // here.
            if (e.Button == MouseButtons.Left && e.X > 13)
            {
                checkedListBoxEvents.SetItemChecked(
                    checkedListBoxEvents.SelectedIndex, !checkedListBoxEvents.GetItemChecked(checkedListBoxEvents.SelectedIndex));
            }
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                // Shift-click range selection applies only when Shift is the only modifier held
                // and a row has been checked before. ItemCheck fires before the clicked row's own
                // state changes, so only the rows strictly between the two are checked here.
                if (ModifierKeys == Keys.Shift && lastCheckedIndex > -1)
                {
                    // Detached so that the SetItemChecked calls in the loops do not re-enter this
                    // handler.
                    checkedListBoxEvents.ItemCheck -= new ItemCheckEventHandler(checkedListBox1_ItemCheck);
                    if (e.Index > lastCheckedIndex)
                    {
                        // For example, with a last index of 2 and a shift-click on row 6, rows 3,
                        // 4 and 5 are checked. Rows that are already checked are skipped, so
                        // filteredEvents gets no duplicates.
                        for (int j = lastCheckedIndex + 1; j < e.Index; j++)
                        {
                            if (!checkedListBoxEvents.GetItemChecked(j))
                            {
                                checkedListBoxEvents.SetItemChecked(j, true);
                                filteredEvents.Add(checkedListBoxEvents.Items[j] as Google.Apis.Calendar.v3.Data.Event);
                            }
                        }
                    }
                    else
                    {
                        // The same fill runs downwards when the clicked row is above the last one;
                        // with a last index of 6 and a click on 2, rows 5, 4 and 3 are checked.
                        for (int j = lastCheckedIndex - 1; j > e.Index; j--)
                        {
                            if (!checkedListBoxEvents.GetItemChecked(j))
                            {
                                checkedListBoxEvents.SetItemChecked(j, true);
                                filteredEvents.Add(checkedListBoxEvents.Items[j] as Google.Apis.Calendar.v3.Data.Event);
                            }
                        }
                    }
                    checkedListBoxEvents.ItemCheck += new ItemCheckEventHandler(checkedListBox1_ItemCheck);
                    lastCheckedIndex = e.Index;
                }
                else
                {
                    // Only checking a row moves the anchor; unchecking leaves lastCheckedIndex as
                    // it was.
                    lastCheckedIndex = e.Index;
                }
            }

            labelSelectedNumber.Text = string.Format("({0} selected/{1} total)", filteredEvents.Count, foundEvents.Count);
        }
        #endregion

        #region Controls
        /// <summary>
        /// Logs the currently selected tab and allows the program to track basic usage.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reports the newly opened tab and rebuilds the tab order so that only its fields can
            // be reached with Tab.
            GoogleAnalytics.Screen(tabControl.SelectedTab.Text);
            UpdateControlTabStops();
        }

        private void ResetTabStops(Control control)
        {
            // Clears TabStop on the control and, recursively, on all of its children.
            control.TabStop = false;
            if (control.Controls.Count > 0)
            {
                foreach (Control c in control.Controls)
                    ResetTabStops(c);
            }
        }

        /// <summary>
        /// Sets the tabstops of the controls on the currently open tab to prevent accidental editing of fields
        /// that are not visible on the current tab.
        /// </summary>
        private void UpdateControlTabStops()
        {
            foreach (Control control in this.Controls)
                ResetTabStops(control);

            // Cleared on each pass, so a tab that sets no default button, such as the Log tab,
            // leaves Enter with nothing to click.
            defaultButtonForCurrentTab = null;
            int index = 0;

            // Calendar Selector at the top of the form
            SetTabStop(comboBoxCalendarSelector, ref index);
            // The calendar selector and its button always come first, at indexes 0 and 1.
            SetTabStop(buttonGetCalendars, ref index);

            #region Search Tab
            if (tabControl.SelectedTab == tabPageSearch)
            {
                SetTabStop(checkBoxSearchQuery, ref index);
                SetTabStop(textBoxSearchQuery, ref index);
                SetTabStop(checkBoxSearchStartDate, ref index);
                SetTabStop(dateTimePickerStartDate, ref index);
                SetTabStop(splitButtonSearchStart, ref index);
                SetTabStop(checkBoxSearchEndDate, ref index);
                SetTabStop(dateTimePickerEndDate, ref index);
                SetTabStop(splitButtonSearchEnd, ref index);
                SetTabStop(checkBoxSearchMaxResults, ref index);
                SetTabStop(numericUpDownEventQuantity, ref index);
                SetTabStop(buttonGetEvents, ref index);

                defaultButtonForCurrentTab = buttonGetEvents;
            }
            #endregion

            #region Filter Tab
            else if (tabControl.SelectedTab == tabPageFilter)
            {
                SetTabStop(textBoxTitleFilter, ref index);
                SetTabStop(textBoxLocationFilter, ref index);
                SetTabStop(textBoxDescriptionFilter, ref index);
                SetTabStop(checkBoxCaseSensitive, ref index);

                SetTabStop(checkBoxTimeRangeFilter, ref index);
                SetTabStop(dateTimePickerStartTimeWindow, ref index);
                SetTabStop(dateTimePickerEndTimeWindow, ref index);
                SetTabStop(radioButtonStartInRange, ref index);
                SetTabStop(radioButtonEndInRange, ref index);
                SetTabStop(radioButtonOccurInRange, ref index);

                SetTabStop(checkBoxDurationFilter, ref index);
                SetTabStop(numericUpDownDurationFilter, ref index);
                SetTabStop(checkBoxAllDayFilter, ref index);

                SetTabStop(radioButtonFilterAnyRecurrence, ref index);
                SetTabStop(radioButtonFilterRecurring, ref index);
                SetTabStop(radioButtonFilterNonRecurring, ref index);

                SetTabStop(buttonResetFilters, ref index);
                SetTabStop(buttonApplyFilter, ref index);

                defaultButtonForCurrentTab = buttonApplyFilter;
            }
            #endregion

            #region Editor Tab
            // Put the tabstops in the order that the editors are displayed
            else if (tabControl.SelectedTab == tabPageEditor)
            {
                // The editor panel gets a tab stop too, so Tab can enter it before its inner
                // controls. TabIndex orders controls only among siblings, so one counter shared
                // across nested containers still gives the intended order.
                SetTabStop(editorControls, ref index);

                SetTabStop(editorControls.checkBoxControlledPanelDelete, ref index);
                SetTabStop(editorControls.flowLayoutPanel, ref index);

                SetTitleTabStop(ref index);
                SetLocationTabStop(ref index);
                SetDescriptionTabStop(ref index);
                SetCopyMoveTabStop(ref index);
                SetDurationTabStop(ref index);
                SetTimezoneTabStop(ref index);
                SetTabStop(editorControls.checkBoxDeleteEditor, ref index);
                SetRecurrenceTabStop(ref index);
                SetGuestsTabStop(ref index);
                SetReminderTabStop(ref index);
                SetVisibilityTabStop(ref index);
                SetTransparencyTabStop(ref index);
                SetColorTabStop(ref index);

                SetTabStop(buttonResetEditor, ref index);
                SetTabStop(buttonApplyEditor, ref index);

                defaultButtonForCurrentTab = buttonApplyEditor;
            }
            #endregion

            #region Creator Tab
            else if (tabControl.SelectedTab == tabPageCreator)
            {
                SetTabStop(textBoxCreateTitle, ref index);
                SetTabStop(pictureBoxImportEventParameters, ref index);
                SetTabStop(pictureBoxCreatorVariables, ref index);
                SetTabStop(numericUpDownCreatorDuration, ref index);
                SetTabStop(checkBoxCreatorAllDay, ref index);
                SetTabStop(comboBoxCreatorTimezone, ref index);
                SetTabStop(textBoxCreateLocation, ref index);
                SetTabStop(richTextBoxCreateDescription, ref index);
                SetTabStop(listBoxCreator, ref index);
                SetTabStop(dateTimePickerCreateDate, ref index);
                SetTabStop(buttonCreateAdd, ref index);
                SetTabStop(buttonModelWeek, ref index);
                SetTabStop(richTextBoxCreateRule, ref index);
                SetTabStop(numericUpDownCreatorRuleQuantity, ref index);
                SetTabStop(buttonExecuteRule, ref index);

                SetTabStop(buttonResetCreator, ref index);
                SetTabStop(buttonCreateEvents, ref index);

                defaultButtonForCurrentTab = buttonCreateEvents;
            }
            #endregion

            #region Event results at the left of the form
            // The event list and its four icons are part of the order on every tab except Log.
            if (tabControl.SelectedTab != tabPageLog)
            {
                SetTabStop(checkedListBoxEvents, ref index);

                SetTabStop(pictureBoxDeselect, ref index);
                SetTabStop(pictureBoxSelectAll, ref index);
                SetTabStop(pictureBoxSortEvents, ref index);
                SetTabStop(pictureBoxFilteredVisbility, ref index);
            }
            #endregion

            #region Buttons at the top right of the form
            // The toolbar panel and its icons come last, in the order given here rather than their
            // right-to-left screen order.
            SetTabStop(flowLayoutPanelToolbar, ref index);
            SetTabStop(pictureBoxOpenCalendar, ref index);
            SetTabStop(pictureBoxShowDonation, ref index);
            SetTabStop(pictureBoxExportEvents, ref index);
            SetTabStop(pictureBoxExportLog, ref index);
            SetTabStop(pictureBoxFeedback, ref index);
            SetTabStop(pictureBoxHelp, ref index);
            SetTabStop(pictureBoxSettings, ref index);
            #endregion
        }

        /// <summary>
        /// Each of these helpers walks one editor row of editorControls in screen order: the row's
        /// checkbox controls first, then its inputs.
        /// </summary>
        private void SetTitleTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelTitle, ref curIndex);
            SetTabStop(editorControls.checkBoxTitleEditor, ref curIndex);
            SetTabStop(editorControls.waterMarkTextBoxTitleEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxTitleAppendReplace, ref curIndex);
            SetTabStop(editorControls.comboBoxControlledPanelTitle, ref curIndex);
            SetTabStop(editorControls.comboBoxBeginningEndSelector, ref curIndex);
            SetTabStop(editorControls.waterMarkTextBoxTitleReplaceText, ref curIndex);
        }

        private void SetLocationTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelLocation, ref curIndex);
            SetTabStop(editorControls.checkBoxLocationEditor, ref curIndex);
            SetTabStop(editorControls.waterMarkTextBoxLocationEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxLocationAppendReplace, ref curIndex);
            SetTabStop(editorControls.comboBoxControlledPanelLocation, ref curIndex);
            SetTabStop(editorControls.comboBoxBeginningEndSelector2, ref curIndex);
            SetTabStop(editorControls.waterMarkTextBoxLocationReplaceText, ref curIndex);
        }

        private void SetDescriptionTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelDescription, ref curIndex);
            SetTabStop(editorControls.checkBoxDescriptionEditor, ref curIndex);
            SetTabStop(editorControls.waterMarkRichTextBoxDescriptionEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxDescriptionAppendReplace, ref curIndex);
            SetTabStop(editorControls.comboBoxControlledPanelDescription, ref curIndex);
            SetTabStop(editorControls.comboBoxBeginningEndSelector3, ref curIndex);
            SetTabStop(editorControls.waterMarkTextBoxDescriptionReplaceText, ref curIndex);
        }

        private void SetCopyMoveTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelCopyMove, ref curIndex);
            SetTabStop(editorControls.checkBoxCopyMoveEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxCopyMoveSelector, ref curIndex);
            SetTabStop(editorControls.comboBoxCopyMoveMethod, ref curIndex);
            SetTabStop(editorControls.comboBoxControlledPanelCopyMove, ref curIndex);
            SetTabStop(editorControls.numericUpDownStartTimePicker, ref curIndex);
            SetTabStop(editorControls.comboBoxTimeTypePicker, ref curIndex);
            SetTabStop(editorControls.comboBoxEarlierLaterPicker, ref curIndex);
            SetTabStop(editorControls.checkBoxStartTimeEditorRetainEndTime, ref curIndex);
            SetTabStop(editorControls.dateTimePickerStartTimeEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxCopyMoveCalendarSelector, ref curIndex);
        }

        private void SetDurationTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelDuration, ref curIndex);
            SetTabStop(editorControls.checkBoxDurationEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxChangeDurationMethod, ref curIndex);
            SetTabStop(editorControls.comboBoxControlledPanelDuration, ref curIndex);
            SetTabStop(editorControls.numericUpDownDurationPicker, ref curIndex);
            SetTabStop(editorControls.comboBoxTimeTypePicker2, ref curIndex);
            SetTabStop(editorControls.comboBoxLongerShorterPicker, ref curIndex);
            SetTabStop(editorControls.numericUpDownSpecificDurationPicker, ref curIndex);
            SetTabStop(editorControls.comboBoxSpecificTimeTypePicker, ref curIndex);
            SetTabStop(editorControls.checkBoxDurationEditorAllDay, ref curIndex);
            SetTabStop(editorControls.dateTimePickerDurationStart, ref curIndex);
            SetTabStop(editorControls.dateTimePickerDurationEnd, ref curIndex);
        }

        private void SetTimezoneTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelTimezone, ref curIndex);
            SetTabStop(editorControls.checkBoxTimezoneEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxStartTimezone, ref curIndex);
            SetTabStop(editorControls.checkBoxControlledPanelDifferentEndTimezone, ref curIndex);
            SetTabStop(editorControls.checkBoxDifferentEnd, ref curIndex);
            SetTabStop(editorControls.comboBoxEndTimezone, ref curIndex);
        }

        private void SetRecurrenceTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelRecurrence, ref curIndex);
            SetTabStop(editorControls.checkBoxRecurrenceEditor, ref curIndex);
            SetTabStop(editorControls.buttonOpenRecurrenceEditor, ref curIndex);
        }

        private void SetGuestsTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelGuests, ref curIndex);
            SetTabStop(editorControls.checkBoxGuestsEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxGuestsAddRemove, ref curIndex);
            SetTabStop(editorControls.waterMarkTextBoxGuestEmails, ref curIndex);
        }

        private void SetReminderTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelReminders, ref curIndex);
            SetTabStop(editorControls.checkBoxRemindersEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxReminderAddRemove, ref curIndex);
            SetTabStop(editorControls.comboBoxControlledPanelReminders, ref curIndex);
            SetTabStop(editorControls.comboBoxAddRemindersTypeSelector, ref curIndex);
            SetTabStop(editorControls.numericUpDownAddReminder, ref curIndex);
            SetTabStop(editorControls.comboBoxTimeTypePicker3, ref curIndex);
            SetTabStop(editorControls.comboBoxRemoveRemindersTypeSelector, ref curIndex);
        }

        private void SetVisibilityTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelVisibility, ref curIndex);
            SetTabStop(editorControls.checkBoxVisibilityEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxVisibilitySelector, ref curIndex);
        }

        private void SetTransparencyTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelTransparency, ref curIndex);
            SetTabStop(editorControls.checkBoxTransparencyEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxTransparencySelector, ref curIndex);
        }

        private void SetColorTabStop(ref int curIndex)
        {
            SetTabStop(editorControls.checkBoxControlledPanelColor, ref curIndex);
            SetTabStop(editorControls.checkBoxColorEditor, ref curIndex);
            SetTabStop(editorControls.comboBoxColorSelector, ref curIndex);
        }

        /// <summary>
        /// Sets the TabStop for the given control to true and increments the index reference provided.
        /// </summary>
        private void SetTabStop(Control control, ref int index, bool incrementIndex = true)
        {
            // Turns on the tab stop and uses the shared counter as the index. Callers pass the
            // counter by ref, so each later control gets the next number.
            control.TabStop = true;
            control.TabIndex = index;
            if (incrementIndex)
                index++;
        }

        /// <summary>
        /// Triggers the default button based off the current tab
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // With the setting on, Enter clicks the current tab's default button if there is one
            // and is always reported as handled. Otherwise normal key processing applies.
            if (keyData == Keys.Return && Settings.Instance.TriggerDefaultButtonWithEnter)
            {
                defaultButtonForCurrentTab?.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Miscellaneous Methods

        private void ResetProgressBar(int size = 10)
        {
            // Invoke runs the reset on the UI thread and waits for it, so helpers on other threads
            // can call this.
            this.Invoke((MethodInvoker)delegate
            {
                toolStripProgressBar.Value = 0;
                toolStripProgressBar.Maximum = size;
            });
        }

        /// <summary>
        /// Increments the overall progress bar by 1, unless the value of complete is true - then it moves the 
        /// progress bar to the end.
        /// </summary>
        /// <param name="complete">Whether or not to show complete OR partial completion of a longer operation</param>
        private void IncrementProgressBar(bool complete = false)
        {
            // Callers must keep the number of single steps within the Maximum set by
            // ResetProgressBar, because the progress bar rejects a Value above its Maximum.
            // Passing complete jumps straight to Maximum.
            this.Invoke((MethodInvoker)delegate
            {
                if (complete)
                    toolStripProgressBar.Value = toolStripProgressBar.Maximum;
                else
                    toolStripProgressBar.Value++;
            });
        }

        #endregion

        #region Get Events for Selected Calendar
        #region Search Tab Controls
        /// <summary>
        /// Gets all Events from Main.SelectedCalendar using the provided keyword and max # of results,
        /// fills these events into Main.foundEvents
        /// </summary>
        private void buttonGetEvents_Click(object sender, EventArgs e)
        {
            // Searches first, then stores the search settings so they can be restored later.
            start();
            ModalSearchHelper.SaveModalSearch(this);
        }

        private void start(bool showWarningIfNoEvents = true)
        {
            // A screenshot is taken both before and after the search, and the later one replaces
            // the earlier one for the log export.
            CommonBase.SearchScreenshot = Screenshot.TakeScreenshot(this);
            checkedListBoxEvents.Items.Clear();
            // Searching needs the authorization done by Get Calendars; without it only a message
            // is shown.
            if (!GCalAPIHelper.Instance.IsAuthorized)
            {
                CommonBase.DialogManager.Show("SERVICE NOT AUTHORIZED");
                return;
            }

            Logger.Log("Retrieving events...", "GetEvents");
            // Both bounds are inclusive. The start is midnight of the picked day, and the end is
            // 23:59:59 of its picked day, so one day D for both covers all of D.
            DateTime start = dateTimePickerStartDate.Value.Date;
            DateTime end = dateTimePickerEndDate.Value.Date + new TimeSpan(23, 59, 59);
            // Criteria whose checkbox is off are sent as null. When no maximum is chosen, 250
            // results are requested; the designer limits the chosen maximum to 1 to 2500.
            var events = GCalAPIHelper.Instance.ListEvents(
                SelectedCalendar.Id,
                checkBoxSearchStartDate.Checked ? start : (DateTime?)null,
                checkBoxSearchEndDate.Checked ? end : (DateTime?)null,
                checkBoxSearchQuery.Checked ? textBoxSearchQuery.Text : null,
                checkBoxSearchMaxResults.Checked ? Convert.ToInt32(numericUpDownEventQuantity.Value) : 250);

            // A new search replaces the results and empties the selection, so earlier check marks
            // are lost.
            foundEvents = events.Items.ToList<Google.Apis.Calendar.v3.Data.Event>();
            filteredEvents = new List<Google.Apis.Calendar.v3.Data.Event>();

            Logger.Log("Number of events found: " + foundEvents.Count.ToString(), "GetEvents");
            // The box is filled only when something was found, and it is shown by Summary.
            if (foundEvents.Count > 0)
            {
                checkedListBoxEvents.Items.Clear();
                checkedListBoxEvents.Items.AddRange(foundEvents.ToArray());
                checkedListBoxEvents.DisplayMember = "Summary";
            }
            else
            {
                // start(false) is used after editing and undoing, so an empty result there raises
                // no dialog.
                if (showWarningIfNoEvents)
                {
                    Logger.Log("No resulting events for the given search criteria", "GetEvents");
                    CommonBase.DialogManager.Show("No resulting events for the given search criteria");
                }
            }

            // Updates the count label to the new totals, with 0 selected.
            checkedListBox1_SelectedIndexChanged(null, null);
            CommonBase.SearchScreenshot = Screenshot.TakeScreenshot(this);
            Logger.UpdateLogLocations();
        }

        private void checkBoxSearchQuery_CheckedChanged(object sender, EventArgs e)
        {
            // The query box is usable only while its checkbox is on, and start() then sends its
            // text.
            textBoxSearchQuery.Enabled = checkBoxSearchQuery.Checked;
        }

        private void checkBoxSearchStartDate_CheckedChanged(object sender, EventArgs e)
        {
            // The date picker and its shortcut button follow the checkbox together.
            dateTimePickerStartDate.Enabled = checkBoxSearchStartDate.Checked;
            splitButtonSearchStart.Enabled = checkBoxSearchStartDate.Checked;
        }

        private void checkBoxSearchEndDate_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerEndDate.Enabled = checkBoxSearchEndDate.Checked;
            splitButtonSearchEnd.Enabled = checkBoxSearchEndDate.Checked;
        }

        private void checkBoxSearchMaxResults_CheckedChanged(object sender, EventArgs e)
        {
            // With the box unchecked, start() requests 250 results instead of this value.
            numericUpDownEventQuantity.Enabled = checkBoxSearchMaxResults.Checked;
        }
        #endregion

        #region Filter Tab Controls
        private void buttonApplyFilter_Click(object sender, EventArgs e)
        {
            CommonBase.FilterScreenshot = Screenshot.TakeScreenshot(this);
            // Deselecting first makes the filter result replace the previous selection. It also
            // shows the full list, so the loop below tests every found event, row by row.
            pictureBoxDeselect_Click(null, null);
            string title = textBoxTitleFilter.Text;
            string desc = textBoxDescriptionFilter.Text;
            string loc = textBoxLocationFilter.Text;

            // Only the hour and minute of each window picker are used; they are placed on today's
            // date and the seconds are dropped, so 14:37:52 becomes 14:37:00. The checks below
            // compare TimeOfDay alone, so which day is used does not matter.
            var today = DateTime.Now;
            var start = dateTimePickerStartTimeWindow.Value;
            var end = dateTimePickerEndTimeWindow.Value;

            start = new DateTime(today.Year, today.Month, today.Day, start.Hour, start.Minute, 0);
            end = new DateTime(today.Year, today.Month, today.Day, end.Hour, end.Minute, 0);

            // When matching ignores case, both the filter text and each event's text are
            // uppercased. Null or empty strings become "", which also avoids calling ToUpper on
            // null.
            if (!checkBoxCaseSensitive.Checked)
            {
                title = string.IsNullOrEmpty(title) ? "" : title.ToUpper();
                desc = string.IsNullOrEmpty(desc) ? "" : desc.ToUpper();
                loc = string.IsNullOrEmpty(loc) ? "" : loc.ToUpper();
            }

            for (int i = 0; i < foundEvents.Count; i++)
            {
                // The event is read from row i of the box rather than from foundEvents[i], so the
                // row checked below is the event that was tested, even when the box is sorted. The
                // deselect above makes the box hold exactly foundEvents.Count rows.
                Google.Apis.Calendar.v3.Data.Event currentEvent = checkedListBoxEvents.Items[i] as Google.Apis.Calendar.v3.Data.Event;
                string currentTitle = currentEvent.Summary;
                string currentDesc = currentEvent.Description;
                string currentLoc = currentEvent.Location;

                if (!checkBoxCaseSensitive.Checked)
                {
                    currentTitle = string.IsNullOrEmpty(currentTitle) ? "" : currentTitle.ToUpper();
                    currentDesc = string.IsNullOrEmpty(currentDesc) ? "" : currentDesc.ToUpper();
                    currentLoc = string.IsNullOrEmpty(currentLoc) ? "" : currentLoc.ToUpper();
                }

                #region Duration filtering
                if (checkBoxDurationFilter.Checked)
                {
                    // With the all-day option, only all-day events pass, whatever the minutes
                    // value.
                    if (checkBoxAllDayFilter.Checked && !(currentEvent.IsAllDay()))
                        continue;

                    // All-day events count as 24 * 60 = 1440 minutes. Timed events count as End
                    // minus Start; for example, 09:00 to 10:30 gives 90. Unless all-day is chosen
                    // (which disables the minutes box), the match must equal the filter value exactly.
                    var duration = currentEvent.IsAllDay() ? 24 * 60 : (currentEvent.End.DateTime.Value - currentEvent.Start.DateTime.Value).TotalMinutes;

                    if (!checkBoxAllDayFilter.Checked && duration != (double)numericUpDownDurationFilter.Value)
                        continue;
                }
                #endregion

                // The recurrence choice uses RecurringEventId: non-null marks an instance of a
                // series, null a standalone event. "Any" skips both tests.
                if (radioButtonFilterRecurring.Checked && currentEvent.RecurringEventId == null)
                    continue;

                if (radioButtonFilterNonRecurring.Checked && currentEvent.RecurringEventId != null)
                    continue;

                // An empty text filter is skipped; otherwise CommonBase.KeywordMatch decides using
                // the possibly uppercased strings.
                if (!string.IsNullOrEmpty(title) && !CommonBase.KeywordMatch(currentTitle, title))
                    continue;

                if (!string.IsNullOrEmpty(desc) && !CommonBase.KeywordMatch(currentDesc, desc))
                    continue;

                if (!string.IsNullOrEmpty(loc) && !CommonBase.KeywordMatch(currentLoc, loc))
                    continue;

                #region Time range filtering
                if (checkBoxTimeRangeFilter.Checked)
                {
                    // All-day events never pass while the time-range filter is on.
                    if (currentEvent.IsAllDay())
                        continue;

                    // Bounds are inclusive. With a window of 09:00 to 17:00, an event from 16:30
                    // to 17:30 passes "starts within" but fails "ends within" and "entirely
                    // within". A window that wraps past midnight, such as 22:00 to 02:00, matches
                    // no event, because no time of day is both at least 22:00 and at most 02:00.
                    var startTime = currentEvent.Start.Value();
                    var endTime = currentEvent.End.Value();

                    if (radioButtonStartInRange.Checked && (startTime.TimeOfDay < start.TimeOfDay || startTime.TimeOfDay > end.TimeOfDay))
                        continue;

                    if (radioButtonEndInRange.Checked && (endTime.TimeOfDay < start.TimeOfDay || endTime.TimeOfDay > end.TimeOfDay))
                        continue;

                    // "Entirely within" also requires the event to start and end on the same
                    // calendar date.
                    if (radioButtonOccurInRange.Checked && (startTime.Date != endTime.Date || startTime.TimeOfDay < start.TimeOfDay || endTime.TimeOfDay > end.TimeOfDay))
                        continue;
                }
                #endregion

                // An event that passed every enabled test is checked and added to the selection.
                checkedListBoxEvents.SetItemChecked(i, true);
                filteredEvents.Add(currentEvent);
            }
            checkedListBox1_SelectedIndexChanged(null, null);
            CommonBase.FilterScreenshot = Screenshot.TakeScreenshot(this);
            // The filter settings are stored after each run, so they can be restored later.
            ModalFilterHelper.SaveModalFilter(this);
        }

        private void buttonResetFilters_Click(object sender, EventArgs e)
        {
            // With "Remember last used settings" on, the saved filter is restored; otherwise every
            // filter is cleared.
            if (checkBoxUseModalFilter.Checked)
                ModalFilterHelper.RestoreModalFilter(this);
            else
            {
                textBoxTitleFilter.Text = "";
                textBoxDescriptionFilter.Text = "";
                textBoxLocationFilter.Text = "";

                checkBoxCaseSensitive.Checked = false;

                checkBoxTimeRangeFilter.Checked = false;
                // Setting Checked to a value it already has raises no CheckedChanged, so the
                // handlers are called directly to bring the enabled states into line.
                checkBoxTimeRange_CheckedChanged(null, null);

                checkBoxDurationFilter.Checked = false;
                checkBoxAllDayFilter.Checked = false;
                checkBoxDurationFilter_CheckedChanged(null, null);

                // Selecting "Any" turns off both recurrence conditions.
                radioButtonFilterAnyRecurrence.Checked = true;
            }
        }

        private void checkBoxTimeRange_CheckedChanged(object sender, EventArgs e)
        {
            // The window pickers and the three range modes can be used only while the time-range
            // filter is on.
            dateTimePickerStartTimeWindow.Enabled = checkBoxTimeRangeFilter.Checked;
            dateTimePickerEndTimeWindow.Enabled = checkBoxTimeRangeFilter.Checked;
            radioButtonStartInRange.Enabled = checkBoxTimeRangeFilter.Checked;
            radioButtonEndInRange.Enabled = checkBoxTimeRangeFilter.Checked;
            radioButtonOccurInRange.Enabled = checkBoxTimeRangeFilter.Checked;
        }

        public void radioButtonStartInRange_Click(object sender, EventArgs e)
        {
            // Clears the other two range modes when this one is clicked; the other two click
            // handlers do the same for their options.
            radioButtonEndInRange.Checked = false;
            radioButtonOccurInRange.Checked = false;
        }

        public void radioButtonEndInRange_Click(object sender, EventArgs e)
        {
            radioButtonStartInRange.Checked = false;
            radioButtonOccurInRange.Checked = false;
        }

        public void radioButtonOccurInRange_Click(object sender, EventArgs e)
        {
            radioButtonStartInRange.Checked = false;
            radioButtonEndInRange.Checked = false;
        }

        private void checkBoxDurationFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the duration filter off disables both inputs but keeps their values, and the
            // all-day box keeps its checked state.
            numericUpDownDurationFilter.Enabled = checkBoxDurationFilter.Checked;
            checkBoxAllDayFilter.Enabled = checkBoxDurationFilter.Checked;
        }

        private void checkBoxAllDayFilter_CheckedChanged(object sender, EventArgs e)
        {
            // All-day matching ignores the minutes value, so that box is disabled while all-day is
            // checked.
            numericUpDownDurationFilter.Enabled = !checkBoxAllDayFilter.Checked;
        }

        #endregion

        #region Editor Tab Controls
        private void buttonResetEditor_Click(object sender, EventArgs e)
        {
            // Restores the saved editor settings when they are remembered; otherwise
            // ModalEditorHelper.ResetEditor clears the editor.
            if (checkBoxUseModalEditor.Checked)
            {
                ModalEditorHelper.RestoreModalEditor(this);
            }
            else
            {
                ModalEditorHelper.ResetEditor(this);
            }
        }

        private void buttonApplyEditor_Click(object sender, EventArgs e)
        {
            // Keeps a screenshot of the form taken just before editing, which the log export can
            // save.
            CommonBase.EditorScreenshot = Screenshot.TakeScreenshot(this);

            #region Check for changes
            if (!(checkedListBoxEvents.CheckedItems.Count > 0))
            {
                CommonBase.DialogManager.Show("There aren't any events selected to edit");
                return;
            }
            #endregion

            #region Check for read-only warning
            // For a reader calendar only this warning can appear. The delete confirmation,
            // recurring-event notice and recurrence prompt in the else branch are not shown, and
            // editing then goes ahead.
            if (SelectedCalendar.AccessRole == "reader")
            {
                // If some of the editors are checked, and one of them is NOT the Editors To Skip
                if (!((!editorControls.checkBoxTitleEditor.Checked
                    && !editorControls.checkBoxLocationEditor.Checked
                    && !editorControls.checkBoxDescriptionEditor.Checked
                    && !editorControls.checkBoxDurationEditor.Checked
                    && !editorControls.checkBoxTimezoneEditor.Checked
                    && !editorControls.checkBoxDeleteEditor.Checked
                    && !editorControls.checkBoxRecurrenceEditor.Checked
                    && !editorControls.checkBoxGuestsEditor.Checked
                    && !editorControls.checkBoxRemindersEditor.Checked
                    && !editorControls.checkBoxVisibilityEditor.Checked
                    && !editorControls.checkBoxTransparencyEditor.Checked
                    && !editorControls.checkBoxColorEditor.Checked)
                    || editorControls.checkBoxEditConferencing.Checked
                ))
                {
                    CommonBase.DialogManager.Show(
                        "Read-only access",
                        "You have a calendar selected where you only have read access, but you have some editors selected that can only be applied when you have write access (so these will be skipped)",
                        "OK", BECEDialogResult.Button1, "", BECEDialogResult.None);
                }
            }
            #endregion

            #region Check for recurrence
            else
            {
                if (editorControls.checkBoxDeleteEditor.Checked)
                {
                    // Deleting needs an explicit Yes; any other answer stops before anything
                    // changes.
                    var result = CommonBase.DialogManager.Show("ABOUT TO DELETE EVENTS", "You are about to delete events! Are you sure?", BECEDialogButtons.Button1Button2).Result;
                    if (result != BECEDialogResult.Yes)
                    {
                        return;
                    }
                }

                // ask enable recurring
                if (Settings.Instance.ShowRecurringEventEditAlert && checkedListBoxEvents.CheckedItems.Cast<Google.Apis.Calendar.v3.Data.Event>().ToList().Where(p => !string.IsNullOrEmpty(p.RecurringEventId)).FirstOrDefault() != null)
                {
                    // Shown when the setting asks for it and at least one checked event belongs to
                    // a series; Cancel stops the whole apply.
                    RecurringEventNotification recurringNotification = new RecurringEventNotification();
                    if (recurringNotification.ShowDialog() == DialogResult.Cancel)
                        return;
                }

                // The recurrence editor is checked but no rule has been set. Yes opens the
                // recurrence dialog and ends this click, so Apply must be pressed again; No goes
                // on without a rule.
                if (editorControls.checkBoxRecurrenceEditor.Checked && string.IsNullOrEmpty(RecurrenceEditor.RRULE))
                {
                    if (CommonBase.DialogManager.Show("Recurrence editor not used", "You've selected the editor for recurrence but did not select *how* to edit the recurrence. Do you want to open the recurrence editor?",
                        BECEDialogButtons.Button1Button2).Result == BECEDialogResult.Yes)
                    {
                        RecurrenceEditor.ShowDialog();
                        return;
                    }
                }
            }
            #endregion

            using (new CursorScoped(cursor => Cursor.Current = cursor, null))
            {
                // The bar counts one step per checked event. Events that throw are logged but add
                // no step.
                ResetProgressBar(checkedListBoxEvents.CheckedItems.Count);

                var sw = System.Diagnostics.Stopwatch.StartNew();

                #region UNDO BASE
                // Each apply starts a fresh undo record, so Undo only reverts the most recent
                // apply.
                if (checkedListBoxEvents.CheckedItems.Count > 0)
                {
                    undoList = new Dictionary<string, List<UndoInstructions>>();
                }
                #endregion

                Logger.Log("====== EDITING STARTED ======", "buttonApplyEditor_Click", true);
                GoogleAnalytics.Event(TrackCategories.UserInterface, "Editing Events", string.Format("Editing {0} events", checkedListBoxEvents.CheckedItems.Count));
                // Error and warning counts are reset, so the summary at the end covers this apply
                // only.
                Logger.ResetErrors();

                // Holds series Ids already edited in this apply, so several checked instances of
                // one series lead to a single series edit.
                var recurringEventsEdited = new List<string>();
                foreach (object checkedItem in checkedListBoxEvents.CheckedItems)
                {
                    var innerSw = System.Diagnostics.Stopwatch.StartNew();
                    bool skipUpdate = false;
                    Google.Apis.Calendar.v3.Data.Event checkedEvent = checkedItem as Google.Apis.Calendar.v3.Data.Event;
                    string eventId = checkedEvent.Id;
                    Logger.Log("Editing event: \"" + checkedEvent.Summary + "\" (Id: " + eventId + ")", "ApplyEditor");

                    try
                    {
                        #region Recurring Events
                        if (!string.IsNullOrEmpty(checkedEvent.RecurringEventId))
                        {
                            // With EditRecurringAsOneEvent, the first checked instance is swapped
                            // for its parent series event and later instances of the same series
                            // are skipped. For example, three checked instances of one weekly
                            // series give one update and two skips.
                            if (Settings.Instance.EditRecurringAsOneEvent)
                            {
                                if (recurringEventsEdited.Contains(checkedEvent.RecurringEventId))
                                {
                                    Logger.Log("Event is instance of a series that has already been edited. Skipping this instance...", "ApplyEditor");
                                    IncrementProgressBar();
                                    continue;
                                }

                                Logger.Log("Event is instance of a series. Getting the original recurring event instead...", "ApplyEditor");

                                try
                                {
                                    checkedEvent = GCalAPIHelper.Instance.GetEvent(checkedEvent.RecurringEventId, SelectedCalendar.Id);
                                    recurringEventsEdited.Add(checkedEvent.Id);
                                    // eventId now names the series, so the log and the undo record
                                    // refer to the series rather than the instance.
                                    eventId = checkedEvent.Id;

                                    Logger.Log(string.Format("Recurring series Id: {0}", eventId), "ApplyEditor", true);
                                }
                                catch (Exception ex)
                                {
                                    // If the parent series no longer exists (404), the instance
                                    // itself is edited. Any other failure is rethrown to the
                                    // catches below.
                                    if ((ex.InnerException as Google.GoogleApiException) != null
                                    && ((Google.GoogleApiException)ex.InnerException).HttpStatusCode == System.Net.HttpStatusCode.NotFound)
                                    {
                                        Logger.LogWarning("Could not find the original recurring event. Editing the event as an individual event instead", "ApplyEditor");
                                    }
                                    else
                                    {
                                        throw;
                                    }
                                }
                            }
                            else
                            {
                                Logger.Log("Event is instance of a series. Breaking into separate event according to the user's settings", "ApplyEditor");
                                // Otherwise the instance is sent without its link to the series or
                                // its original start time, so the update treats it as a standalone
                                // event.
                                checkedEvent.RecurringEventId = "";
                                checkedEvent.OriginalStartTime = null;
                            }
                        }
                        #endregion

                        var undoInstructions = new List<UndoInstructions>();

                        // Delete excludes every other editor: its undo steps are stored and the
                        // loop moves on without calling UpdateEvent.
                        if (editorControls.checkBoxDeleteEditor.Checked)
                        {
                            var result = EventFunctions.DeleteEvent(checkedEvent, SelectedCalendar);
                            if (result?.UndoInstructions != null)
                                undoInstructions.AddRange(result.UndoInstructions);
                            undoList.Add(eventId, undoInstructions);

                            Logger.Log(string.Format("Changes published to event {0} (time elapsed: {1})", eventId, innerSw.Elapsed), "ApplyEditor");
                            IncrementProgressBar();
                            continue;
                        }

                        // The edits run in a fixed order on the same event object, which each
                        // helper may replace through ref. Copy/move comes last, so it works on the
                        // fully edited event. Null results or null undo lists add nothing.
                        var editRecurrence = eventEditorHelper.EditRecurrence(ref checkedEvent);
                        if (editRecurrence?.UndoInstructions != null)
                            undoInstructions.AddRange(editRecurrence.UndoInstructions);

                        var editVisibility = eventEditorHelper.EditVisibility(ref checkedEvent);
                        if (editVisibility?.UndoInstructions != null)
                            undoInstructions.AddRange(editVisibility.UndoInstructions);

                        var editAvailability = eventEditorHelper.EditAvailability(ref checkedEvent);
                        if (editAvailability?.UndoInstructions != null)
                            undoInstructions.AddRange(editAvailability.UndoInstructions);

                        var editDuration = eventEditorHelper.EditDuration(ref checkedEvent);
                        if (editDuration?.UndoInstructions != null)
                            undoInstructions.AddRange(editDuration.UndoInstructions);

                        var editTimezones = eventEditorHelper.EditTimezones(ref checkedEvent);
                        if (editTimezones?.UndoInstructions != null)
                            undoInstructions.AddRange(editTimezones.UndoInstructions);

                        var editGuests = eventEditorHelper.EditGuests(ref checkedEvent);
                        if (editGuests?.UndoInstructions != null)
                            undoInstructions.AddRange(editGuests.UndoInstructions);

                        var editReminders = eventEditorHelper.EditReminders(ref checkedEvent);
                        if (editReminders?.UndoInstructions != null)
                            undoInstructions.AddRange(editReminders.UndoInstructions);

                        var editColor = eventEditorHelper.EditColor(ref checkedEvent);
                        if (editColor?.UndoInstructions != null)
                            undoInstructions.AddRange(editColor.UndoInstructions);

                        var editTitle = eventEditorHelper.EditTitle(ref checkedEvent);
                        if (editTitle?.UndoInstructions != null)
                            undoInstructions.AddRange(editTitle.UndoInstructions);

                        var editLocation = eventEditorHelper.EditLocation(ref checkedEvent);
                        if (editLocation?.UndoInstructions != null)
                            undoInstructions.AddRange(editLocation.UndoInstructions);

                        var editDescription = eventEditorHelper.EditDescription(ref checkedEvent);
                        if (editDescription?.UndoInstructions != null)
                            undoInstructions.AddRange(editDescription.UndoInstructions);

                        var editConferencing = eventEditorHelper.EditConferencing(ref checkedEvent);
                        if (editConferencing?.UndoInstructions != null)
                            undoInstructions.AddRange(editConferencing.UndoInstructions);

                        var copyOrMove = eventEditorHelper.CopyOrMove(ref checkedEvent);
                        // When CopyOrMove sets SkipUpdate, no UpdateEvent call is made for this
                        // event; a null result counts as false.
                        skipUpdate = copyOrMove?.SkipUpdate ?? false;
                        if (copyOrMove?.UndoInstructions != null)
                            undoInstructions.AddRange(copyOrMove.UndoInstructions);

                        // Send to the API
                        if (!skipUpdate)
                        {
                            Logger.Log("Updating event " + eventId, "ApplyEditor");
                            // All edits reach the server in one update per event, and the
                            // notification setting decides whether attendees are notified.
                            GCalAPIHelper.Instance.UpdateEvent(checkedEvent, SelectedCalendar.Id, Settings.Instance.SendNotifications);
                            Logger.Log("Done updating event " + eventId, "ApplyEditor");
                        }
                        // Reversed, so undo reverts the last change first. If the title and then
                        // the location were changed, undo restores the location and then the
                        // title.
                        undoInstructions.Reverse();
                        undoList.Add(eventId, undoInstructions);
                        IncrementProgressBar();
                        Logger.Log(string.Format("Changes published to event {0} (time elapsed: {1})", eventId, innerSw.Elapsed), "ApplyEditor");
                    }
                    catch (Google.GoogleApiException ex)
                    {
                        // 412 Precondition Failed means the event changed on the server after it
                        // was fetched. It is logged with a hint to search again and is not added
                        // to TroublesomeEvents, unlike other failures.
                        if (ex.HttpStatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            Logger.LogError(string.Format("Unable to edit event {0} as it has been changed outside of Bulk Edit Calendar Events. Please click \"Get Events for Selected Calendar\" on the Search tab and try again", eventId), "ApplyEditor");
                        }
                        else
                        {
                            Logger.LogError("Unable to edit event " + eventId + " ({0}). Please try again or contact the developer if you continue to experience this error", ex, "ApplyEditor");
                            Logger.TroublesomeEvents.Add(checkedEvent);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("Unable to edit event " + eventId + " ({0}). Please try again or contact the developer if you continue to experience this error", ex, "ApplyEditor");
                        Logger.TroublesomeEvents.Add(checkedEvent);
                    }
                }

                // The editor settings are saved and the results are refreshed without the
                // empty-result dialog. The refresh also clears the selection.
                ModalEditorHelper.SaveModalEditor(this);
                if (Settings.Instance.ClearEditorAfterEditing)
                    buttonResetEditor_Click(null, null);
                start(false);
                // Undo is enabled only if at least one event recorded an undo step.
                if (undoList.Count > 0 && undoList.Any(p => p.Value.Count > 0))
                    buttonUndoEdit.Enabled = true;

                Logger.Log(
                    string.Format("Done editing events. Total elapsed time: {0}{1}", sw.Elapsed,
                    (Logger.ErrorCount > 0 ? string.Format(" (errors encountered: {0})", Logger.ErrorCount) : "")),
                    "ApplyEditor");
                Logger.UpdateLogLocations();
            }

            #region Dialog at end
            // Summarizes with warning and error counts. For example, 2 warnings and 1 error give
            // "Done editing events (with  2 warnings and 1 errors. See Log for details)". The
            // second button, "Send to Developer", is offered only when there were errors, and
            // choosing it opens the report dialog.
            if (Logger.ErrorCount > 0 || Logger.WarningCount > 0)
            {
                var showDialogArgs = new ShowDialogArgs
                {
                    Title = "Some errors encountered",
                    Message = "Done editing events (with " +
                    (Logger.WarningCount > 0 ? string.Format(" {0} warnings", Logger.WarningCount) : "") +
                    (Logger.WarningCount > 0 && Logger.ErrorCount > 0 ? " and" : "") +
                    (Logger.ErrorCount > 0 ? string.Format(" {0} errors", Logger.ErrorCount) : "") +
                    ". See Log for details)",
                    Button1Text = "OK",
                    Button2Result = BECEDialogResult.Button1
                };

                if (Logger.ErrorCount > 0)
                {
                    showDialogArgs.Button2Text = "Send to Developer";
                    showDialogArgs.Button2Result = BECEDialogResult.Button2;
                }

                var result = CommonBase.DialogManager.Show(showDialogArgs).Result;
                if (result == BECEDialogResult.Button2)
                {
                    CommonBase.OpenSubmitReportDialog?.Invoke(BugOrFeature.Bug, "", "", null);
                }
            }
            else
                CommonBase.DialogManager.Show("Done editing events");
            #endregion
        }
        #endregion

        #region Search Menu Controls
        private void buttonUndoEdit_Click(object sender, EventArgs e)
        {
            // The warning is shown on every click, before the code checks whether anything can be
            // undone.
            CommonBase.DialogManager.Show("Heads up: this feature is still considered to be in \"beta\", meaning that the changes you just made may not be undone perfectly."
                + "Please contact the developer with any discrepancies or issues you encounter");

            if (undoList.Count > 0 && undoList.Any(p => p.Value.Count > 0))
            {
                // The bar's maximum is the number of edited events. Entries with no steps add no
                // step, and the final call fills the bar.
                ResetProgressBar(undoList.Count);

                Logger.ResetErrors();
                Logger.Log(string.Format("====== UNDOING CHANGES ({0}) ======", undoList.Count), "UndoEdit");
                GoogleAnalytics.Event(TrackCategories.UserInterface, "UndoEdit", "UndoEdit");

                int eventsUndone = 0;
                foreach (KeyValuePair<string, List<UndoInstructions>> undoPair in undoList)
                {
                    // Null lists, null steps and lists left empty are skipped, so the matching
                    // event is not fetched.
                    if (undoPair.Value == null) continue;
                    List<UndoInstructions> undoInstructions = undoPair.Value;
                    undoInstructions.RemoveAll(p => p == null);
                    if (undoInstructions.Count == 0)
                    {
                        continue;
                    }

                    // The event is fetched again from the server, so the undo steps work on its
                    // current state rather than the copy held in the list.
                    var changedEvent = GCalAPIHelper.Instance.GetEvent(undoPair.Key, SelectedCalendar.Id);
                    Logger.Log("Undoing changes for " + changedEvent?.Id, "UndoEdit");

                    try
                    {
                        // Steps run in their stored, already reversed order, and the result is
                        // written back with a single update.
                        foreach (UndoInstructions undo in undoInstructions)
                            undo.UndoEventChange(changedEvent);

                        GCalAPIHelper.Instance.UpdateEvent(changedEvent, SelectedCalendar.Id);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("Unable to undo changes of event " + changedEvent?.Id + " ({0}). Please try again or contact the developer if you continue to experience this error", ex, "UndoEdit");
                        Logger.TroublesomeEvents.Add(changedEvent);
                    }

                    // Counts every event whose undo was attempted, including those whose update
                    // logged an error.
                    eventsUndone++;
                    IncrementProgressBar();
                }
                IncrementProgressBar(true);

                // Only one level of undo exists: the record is dropped and the button disabled
                // until the next apply.
                undoList = new Dictionary<string, List<UndoInstructions>>();
                buttonUndoEdit.Enabled = false;

                // Refreshes the results so the list shows the reverted events.
                start(false);

                if (Logger.ErrorCount > 0)
                {
                    var result = CommonBase.DialogManager.Show(
                        "Some errors encountered", string.Format("Done undoing changes of events (with {0} errors. See Log for details)", Logger.ErrorCount), "Ok",
                        BECEDialogResult.Button1, "Send to Developer", BECEDialogResult.Button2).Result;

                    if (result == BECEDialogResult.Button2)
                    {
                        var submitReport = new SubmitReport(BugOrFeature.Bug, "", "");
                        submitReport.ShowDialog();
                    }
                }
                else
                    CommonBase.DialogManager.Show(string.Format("{0} changes undone", eventsUndone));
            }
            else
            {
                CommonBase.DialogManager.Show("No changes to undo");
            }
            Console.WriteLine("Done undoing changes");
            Logger.UpdateLogLocations();
        }
        #endregion

        #region Toolbar Controls
        private void pictureBoxOpenCalendar_Click(object sender, EventArgs e)
        {
            // Opens the calendar web page in the default browser through the shell.
            Process.Start("https://calendar.google.com");
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_GoogleCalendar");
        }

        private void pictureBoxShowDonation_Click(object sender, EventArgs e)
        {
            var dw = new DonationWindow();
            dw.ShowDialog();
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_Donation");
        }

        private void pictureBoxExportEvents_Click(object sender, EventArgs e)
        {
            // The file name carries the current time down to the second, so exports made in
            // different seconds do not overwrite each other.
            string timeStamp = string.Format("({0:yyyy.MM.dd.HH.mm.ss})", DateTime.Now);
            string path = Path.Combine(CommonBase.LogDirectory, "Exported Events " + timeStamp + ".json");
            // Only the checked rows are exported, serialized and written to the log directory.
            FileUtils.Write(path, Serialize.SerializeObject(checkedListBoxEvents.CheckedItems.Cast<Google.Apis.Calendar.v3.Data.Event>()));

            CommonBase.DialogManager.Show("The selected events have been exported to " + path);
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_ExportEvents");
        }

        private void pictureBoxExportLog_Click(object sender, EventArgs e)
        {
            string timeStamp = string.Format("({0:yyyy.MM.dd.HH.mm.ss})", DateTime.Now);
            string path = Path.Combine(CommonBase.LogDirectory, "Log " + timeStamp + ".log");
            FileUtils.Write(path, Logger.LogContents);

            // Holding both Ctrl and Shift while clicking also saves each stored screenshot to a
            // folder stamped with the same time. Screenshots that were never taken are skipped by
            // the null-conditional calls.
            if (ModifierKeys.HasFlag(Keys.Control) && ModifierKeys.HasFlag(Keys.Shift))
            {
                string screenshotPath = Path.Combine(CommonBase.LogDirectory, "Screenshots " + timeStamp);
                FileUtils.CreateDirectory(screenshotPath);

                var searchPath = Path.Combine(screenshotPath, "Search Screenshot " + timeStamp + ".png");
                CommonBase.SearchScreenshot?.Save(searchPath);

                var filterPath = Path.Combine(screenshotPath, "Filter Screenshot " + timeStamp + ".png");
                CommonBase.FilterScreenshot?.Save(filterPath);

                var editorPath = Path.Combine(screenshotPath, "Editor Screenshot " + timeStamp + ".png");
                CommonBase.EditorScreenshot?.Save(editorPath);

                var creatorPath = Path.Combine(screenshotPath, "Creator Screenshot " + timeStamp + ".png");
                CommonBase.CreatorScreenshot?.Save(creatorPath);

                var modelWeekPath = Path.Combine(screenshotPath, "Model Week Screenshot " + timeStamp + ".png");
                CommonBase.ModelWeekScreenshot?.Save(modelWeekPath);

                var recurrenceEditorPath = Path.Combine(screenshotPath, "Recurrence Editor Screenshot " + timeStamp + ".png");
                CommonBase.RecurrenceEditorScreenshot?.Save(recurrenceEditorPath);
            }

            CommonBase.DialogManager.Show("The Log has been exported to " + path);
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_LogFile");
        }

        private void pictureBoxFeedback_Click(object sender, EventArgs e)
        {
            var fb = new SubmitReport(BugOrFeature.Bug, "", "");
            fb.ShowDialog();
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_Feedback");
        }

        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
            // The help PDF is written from the embedded resource only when it is missing.
            // CheckForPreviousUpdate deletes it after an update, so the newer copy is then
            // written.
            string path = Path.Combine(CommonBase.UserSettings, "Help.pdf");
            if (!File.Exists(path))
            {
                FileUtils.WriteBytes(path, Properties.Resources.Help1);
            }

            // Opens the PDF with the program the shell has set for that file type.
            Process.Start(path);
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_HelpFile");
        }

        private void pictureBoxSettings_Click(object sender, EventArgs e)
        {
            Logger.Log("Opening the Settings dialog", "OpenSettings", true);
            // The settings window is modal; Settings.OnSettingsUpdated, wired in the constructor,
            // shows or hides the Creator tab.
            var sw = new SettingsWindow();
            sw.ShowDialog();
            GoogleAnalytics.Event(TrackCategories.UserInterface, "Toolbar_Settings");
        }
        #endregion
        #endregion

        #region Creator Tab Controls
        #region Dates added
        private void buttonCreateAdd_Click(object sender, EventArgs e)
        {
            // The date is either the datetimepicker value OR the start of the day if the date is an all day event
            DateTime pickerDate;
            // All-day occurrences are stored at midnight of the picked day; timed ones keep the
            // picker's time.
            if (checkBoxCreatorAllDay.Checked)
                pickerDate = dateTimePickerCreateDate.Value.Date;
            else
                pickerDate = dateTimePickerCreateDate.Value;

            // Each click adds one more occurrence; duplicates are not checked.
            creationDates.Add(new Occurrence(pickerDate, checkBoxCreatorAllDay.Checked));

            SyncCreationDictionaryWithListBox();
        }

        private void SyncCreationDictionaryWithListBox()
        {
            // The list box is rebuilt from creationDates each time, so row i always shows
            // creationDates[i]; the remove menu relies on this.
            listBoxCreator.Items.Clear();

            foreach (var evDate in creationDates)
            {
                listBoxCreator.Items.Add(evDate.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Triggered on user button click, creates an event on the selected calendar
        /// for each of the dates in Main.creationDates.
        /// </summary>
        private void buttonCreateEvents_Click(object sender, EventArgs e)
        {
            CommonBase.CreatorScreenshot = Screenshot.TakeScreenshot(this);

            // The helper receives a snapshot of the form's fields; the duration in minutes is
            // truncated to an int.
            eventCreatorHelper.SelectedCalendar = SelectedCalendar;
            eventCreatorHelper.EventTitle = textBoxCreateTitle.Text;
            eventCreatorHelper.EventLocation = textBoxCreateLocation.Text;
            eventCreatorHelper.EventDescription = richTextBoxCreateDescription.Text;
            eventCreatorHelper.EventDuration = (int)numericUpDownCreatorDuration.Value;
            eventCreatorHelper.EventTimezone = comboBoxCreatorTimezone.SelectedItem as Timezone;

            using (new CursorScoped(cursor => Cursor.Current = cursor, null))
            {
                // The occurrences are passed as they stand, and this handler does not clear them
                // afterwards.
                eventCreatorHelper.CreateEvents(creationDates).Wait();
            }
        }

        #region Create Menu Controls
        private void checkBoxCreatorAllDay_CheckStateChanged(object sender, EventArgs e)
        {
            // All-day events have no duration in minutes, so the input is disabled.
            numericUpDownCreatorDuration.Enabled = !checkBoxCreatorAllDay.Checked;
        }

        /// <summary>
        /// Clears the creation dates, resets all fields.
        /// </summary>
        private void buttonResetCreator_Click(object sender, EventArgs e)
        {
            textBoxCreateTitle.Text = "";
            textBoxCreateLocation.Text = "";
            richTextBoxCreateDescription.Text = "";
            // Resets the duration to its designer default of 60 minutes and the rule quantity to
            // 1.
            numericUpDownCreatorDuration.Value = 60;
            checkBoxCreatorAllDay.Checked = false;

            dateTimePickerCreateDate.Value = DateTime.Now;
            listBoxCreator.Items.Clear();
            creationDates.Clear();

            numericUpDownCreatorRuleQuantity.Value = decimal.One;
            richTextBoxCreateRule.Text = "";

            // The timezone default follows the setting. Local selects the machine's zone; Calendar
            // selects the selected calendar's zone, or the first entry when no calendar is
            // selected. Any other value leaves the selection unchanged.
            if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Local)
            {
                comboBoxCreatorTimezone.SelectedItem = Timezone.Local;
            }
            else if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar)
            {
                if (SelectedCalendar != null)
                    comboBoxCreatorTimezone.SelectedItem = Timezone.FromId(SelectedCalendar.TimeZone);
                else
                    comboBoxCreatorTimezone.SelectedIndex = 0;
            }
        }
        #endregion

        #region Rules Controls
        private void buttonExecuteRule_Click(object sender, EventArgs e)
        {
            CommonBase.CreatorScreenshot = Screenshot.TakeScreenshot(this);

            Logger.Log("Creating dates based off rule...", "ExecuteRule", true);
            Logger.Log("Rule Phrase: " + richTextBoxCreateRule.Text, "ExecuteRule", true);

            creatorRuleHelper.RulePhrase = richTextBoxCreateRule.Text;
            creatorRuleHelper.RuleQuantity = (int)numericUpDownCreatorRuleQuantity.Value;
            // The rule starts from the full picker value, time included; the all-day flag is
            // passed separately.
            creatorRuleHelper.StartDate = dateTimePickerCreateDate.Value;
            creatorRuleHelper.CreateAllDayEvents = checkBoxCreatorAllDay.Checked;

            // Rule results are appended to the existing dates rather than replacing them.
            creationDates.AddRange(creatorRuleHelper.ProcessRule());
            SyncCreationDictionaryWithListBox();
            GoogleAnalytics.Event(TrackCategories.UserInterface, "CreateEvents_ExecuteRule", richTextBoxCreateRule.Text);
        }

        private void listBoxCreator_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // IndexFromPoint gives -1 below the last row, and no menu appears then.
                int index = listBoxCreator.IndexFromPoint(new Point(e.X, e.Y));
                if (index < 0) return;

                listBoxCreator.SelectedIndex = index;

                ContextMenu m = new ContextMenu();
                var menuItemRemove = new MenuItem() { Text = "Remove" };

                menuItemRemove.Click += (s, args) =>
                {
                    // Removes by the index captured when the menu opened, which matches
                    // creationDates because the box mirrors that list.
                    creationDates.RemoveAt(index);
                    SyncCreationDictionaryWithListBox();
                };

                m.MenuItems.Add(menuItemRemove);
                m.Show(sender as ListBox, new Point(e.X, e.Y));
            }
        }

        private void linkLabelRuleHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Written from the embedded resource only when missing, like the main help file, then
            // opened with the shell.
            var file = Path.Combine(CommonBase.UserSettings, "RuleHelp.pdf");
            if (!File.Exists(file))
            {
                FileUtils.WriteBytes(file, Properties.Resources.RuleHelp);
            }

            Process.Start(file);
        }
        #endregion

        #region Model Week Controls
        private void buttonModelWeek_Click(object sender, EventArgs e)
        {
            Logger.Log("Opening the model week dialog", "OpenModelWeek", true);
            var mw = new ModelWeek();
            // The dialog is modal; its ResultingEventDates are appended afterwards, however it was
            // closed.
            mw.ShowDialog();

            // Once the dialog is closed, add the dates to the creation list
            foreach (var occ in mw.ResultingEventDates)
            {
                creationDates.Add(occ);
            }
            SyncCreationDictionaryWithListBox();
        }
        #endregion

        #region Other Creator Controls
        private void pictureBoxImportEventParameters_Click(object sender, EventArgs e)
        {
            // Needs at least one checked event. The first one in filteredEvents is the first that
            // was checked, not necessarily the top row.
            if (filteredEvents.Count < 1)
            {
                CommonBase.DialogManager.Show("Please select an event from the list");
                return;
            }

            var firstEvent = filteredEvents.First();

            string displayInfo = "Copying the following properties from: " + firstEvent.Summary + "\n";

            displayInfo += "\nTitle: " + firstEvent.Summary;
            textBoxCreateTitle.Text = firstEvent.Summary;

            displayInfo += "\nLocation: " + firstEvent.Location;
            textBoxCreateLocation.Text = firstEvent.Location;

            displayInfo += "\nDescription: " + firstEvent.Description;
            richTextBoxCreateDescription.Text = firstEvent.Description;

            if (!firstEvent.IsAllDay())
            {
                displayInfo += string.Format("\nDuration: {0} min", firstEvent.Duration().TotalMinutes);
                // A duration over the control Maximum of 10080 minutes (one week) is capped there,
                // since setting a larger value throws.
                numericUpDownCreatorDuration.Value = Math.Min(Convert.ToDecimal(firstEvent.Duration().TotalMinutes), numericUpDownCreatorDuration.Maximum);
                checkBoxCreatorAllDay.Checked = false;
                // The handler is called directly because setting Checked to its current value
                // raises no event, and the duration input must still match.
                checkBoxCreatorAllDay_CheckStateChanged(null, null);
            }
            else
            {
                displayInfo += "\nDuration: All-day";
                checkBoxCreatorAllDay.Checked = true;
                checkBoxCreatorAllDay_CheckStateChanged(null, null);
            }

            CommonBase.DialogManager.Show(displayInfo);
        }

        private void pictureBoxCreatorVariables_Click(object sender, EventArgs e)
        {
            // Lists the placeholders accepted in the title, location and description; {i} is the
            // 1-based number of the event being created.
            string s1 = "In the Title, Location, & Description boxes you can use the following variables:\n\n";
            s1 += "    · {i} : instance, 1 for the 1st event, 2 for the 2nd, etc";

            CommonBase.DialogManager.Show(s1);
        }
        #endregion
        #endregion
    }
}
