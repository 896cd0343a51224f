/*
 * Main-window view model that owns the four tab view models, the calendar list, the selected
 * calendar and the event lists the tabs share. FoundEvents holds the current result set,
 * FilteredEvents holds the checked subset, and EventCheckItems is what the view displays. The
 * OnChecked handlers that CreateCheckEvent attaches keep FilteredEvents in step with the displayed
 * items. GetCalendars fills Calendars, whose setter selects the primary calendar, and that
 * calendar's access role then switches the Editor and Creator tabs between read and write. The
 * view assigns delegates for theme, cursor, tab switching and dialogs, and WindowClosing saves
 * each tab's state before the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Google.Apis.Calendar.v3.Data;
using System.IO;
using Avalonia.Platform;
using Base;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Avalonia.Input;
using Avalonia;
using Avalonia.Controls;
using Bulk_Edit_Calendar_Events_WPF.Converters;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class BECEViewModel : BaseViewModel
    {
        /// <summary>
        /// Created in SetUpTabVMs, each with this instance as ParentViewModel, so the tabs reach
        /// the shared event lists through it.
        /// </summary>
        public SearchTabViewModel SearchTabVM { get; set; }
        public FilterTabViewModel FilterTabVM { get; set; }
        public EditorTabViewModel EditorTabVM { get; set; }
        public CreatorTabViewModel CreatorTabVM { get; set; }

        private bool isBusy;
        private ObservableCollection<CalendarListEntry> calendars = new ObservableCollection<CalendarListEntry>();
        private CalendarListEntry selectedCalendar;
        private string visibilityTooltip;
        /// <summary>
        /// Guard that is true while the calendar-switch confirmation is open; it is set before the
        /// dialog and cleared at the end of its continuation.
        /// </summary>
        private bool isCalendarSwitchWarningVisible = false;
        private bool isReadOnlyWarningVisible;
        /// <summary>
        /// True when EventCheckItems holds only the checked events; it changes only in
        /// SetFilteredEventsState.
        /// </summary>
        private bool showOnlyFilteredEvents = false;
        private ObservableCollection<CheckEvent> eventCheckItems = new ObservableCollection<CheckEvent>();
        private int progress;
        private AnnouncementArgs annoucement;

        /// <summary>
        /// Every event in the current result set, while EventCheckItems shows either these or only
        /// FilteredEvents.
        /// </summary>
        public List<Event> FoundEvents { get; set; } = new List<Event>();
        /// <summary>
        /// The checked events; ExportEvents writes this list, and a non-empty list makes a calendar
        /// switch ask for confirmation.
        /// </summary>
        public List<Event> FilteredEvents { get; set; } = new List<Event>();

        #region Methods that the View needs to provide to the ViewModel
        public Action<ApplicationTheme> SetApplicationTheme { get; set; }
        public Func<Screenshot> TakeScreenshot { get; set; }
        public Action<Avalonia.Input.Cursor> SetCursor { get; set; }
        public Action<string> SelectTabByName { get; set; }
        public Func<Task> OpenDonationDialog { get; set; }
        public Func<Task> OpenSettingsDialog { get; set; }
        #endregion

        public BECEViewModel()
        {
            SetUpTabVMs();
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;

                FirePropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the collection also reselects: the first entry whose nullable Primary is true
        /// becomes SelectedCalendar, or null if no entry is primary.
        /// </summary>
        public ObservableCollection<CalendarListEntry> Calendars
        {
            get { return calendars; }
            set
            {
                calendars = value;
                FirePropertyChanged();

                SelectedCalendar = calendars.FirstOrDefault(c => c.Primary.HasValue && c.Primary.Value);
            }
        }

        public CalendarListEntry SelectedCalendar
        {
            get { return selectedCalendar; }
            set
            {
                // Kept so that a "No" answer can put the earlier calendar back.
                var previousCalendar = selectedCalendar;
                selectedCalendar = value;
                // The notification goes out before the prompt, so the view already shows the new
                // choice while the dialog waits.
                FirePropertyChanged();

                // While the guard is set, an assignment only stores and notifies; the revert at
                // the "No" branch relies on this to avoid a second dialog and a second access-role
                // check.
                if (isCalendarSwitchWarningVisible) //To stop recursion
                    return;

                // The prompt appears only when at least one event is checked; otherwise the new
                // calendar is applied at once.
                if (FilteredEvents.Any())
                {
                    isCalendarSwitchWarningVisible = true;

                    Logger.Log("Attempting to switch calendars while events are selected", "SelectedCalendar", showInLog: true);
                    // The continuation is not marshalled to the UI thread, so the emptying and the
                    // revert below go through InvokeOnUIThreadAsync.
                    CommonBase.DialogManager.Show("Cannot switch calendars while events are selected", "You have some events selected for editing - are you sure you want to switch calendars?", BECEDialogButtons.YesNo).ContinueWith(t =>
                    {
                        if (t.Result == BECEDialogResult.Yes)
                        {
                            // On "Yes" the newly chosen calendar stays selected, every event list
                            // is emptied so no checked event carries over to it, and its access
                            // role applies.
                            Common.InvokeOnUIThreadAsync(() =>
                            {
                                FoundEvents.Clear();
                                FilteredEvents.Clear();
                                EventCheckItems.Clear();
                                FirePropertyChanged(nameof(SelectedEventsLabel));
                                if (selectedCalendar != null)
                                    CheckSelectedCalendarAccessRole();
                            }).Wait();
                        }
                        else
                        {
                            // Reassigning the property re-enters this setter, which returns at the
                            // guard because it is still true.
                            Common.InvokeOnUIThreadAsync(() => SelectedCalendar = previousCalendar).Wait();
                        }

                        // Cleared only after the UI work above has finished, because both branches
                        // block on Wait.
                        isCalendarSwitchWarningVisible = false;
                    });
                }
                else
                {
                    // Null when Calendars held no primary entry.
                    if (selectedCalendar != null)
                    {
                        Logger.Log("Selected calendar: " + SelectedCalendar.Summary + " (ID: " + SelectedCalendar.Id + ", Access level: " + SelectedCalendar.AccessRole + ")",
                            "SetSelectedCalendar", showInLog: true);
                        CheckSelectedCalendarAccessRole();
                    }
                }
            }
        }

        /// <summary>
        /// With 3 of 10 found events checked this reads "(3 selected/10 total)"; an empty
        /// EventCheckItems gives "No events" whatever the two lists hold.
        /// </summary>
        public string SelectedEventsLabel
        {
            get
            {
                if (!EventCheckItems.Any())
                    return "No events";

                return $"({FilteredEvents.Count} selected/{FoundEvents.Count} total)";
            }
        }

        public string VisibilityTooltip
        {
            get { return visibilityTooltip; }
            set
            {
                visibilityTooltip = value;
                FirePropertyChanged();
            }
        }

        public ObservableCollection<CheckEvent> EventCheckItems
        {
            get { return eventCheckItems; }
            set
            {
                eventCheckItems = value;

                FirePropertyChanged();
            }
        }

        public bool IsReadOnlyWarningVisible
        {
            get { return isReadOnlyWarningVisible; }
            set
            {
                isReadOnlyWarningVisible = value;
                FirePropertyChanged();
            }
        }

        public int Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                FirePropertyChanged();
            }
        }

        public AnnouncementArgs Annoucement
        {
            get { return annoucement; }
            set
            {
                annoucement = value;
                FirePropertyChanged();
            }
        }

        /// <summary>
        /// Runs the active tab's main action when Enter triggers it and the setting allows it.
        /// Creator runs only while it is enabled, which reader calendars turn off, and "Log" or
        /// unknown names do nothing.
        /// </summary>
        public async Task TriggerDefaultTabButton(string activeTab)
        {
            if (!Settings.Instance.TriggerDefaultButtonWithEnter)
                return;

            switch (activeTab)
            {
                case "Search":
                    await SearchTabVM.GetEvents(true);
                    break;
                case "Filter":
                    FilterTabVM.FilterEvents();
                    break;
                case "Editor":
                    EditorTabVM.ApplyChanges();
                    break;
                case "Creator":
                    if (CreatorTabVM.IsCreatorTabEnabled)
                    {
                        CreatorTabVM.CreateEvents();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Steps forward through the cycle Search, Filter, Editor, Creator, Log, then back to
        /// Search; unknown names are ignored.
        /// </summary>
        public void SelectNextTab(string activeTab)
        {
            switch (activeTab)
            {
                case "Search":
                    SelectTabByName?.Invoke("Filter");
                    break;
                case "Filter":
                    SelectTabByName?.Invoke("Editor");
                    break;
                case "Editor":
                    SelectTabByName?.Invoke("Creator");
                    break;
                case "Creator":
                    SelectTabByName?.Invoke("Log");
                    break;
                case "Log":
                    SelectTabByName?.Invoke("Search");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same cycle as SelectNextTab in reverse, so Search wraps round to Log.
        /// </summary>
        public void SelectPreviousTab(string activeTab)
        {
            switch (activeTab)
            {
                case "Search":
                    SelectTabByName?.Invoke("Log");
                    break;
                case "Filter":
                    SelectTabByName?.Invoke("Search");
                    break;
                case "Editor":
                    SelectTabByName?.Invoke("Filter");
                    break;
                case "Creator":
                    SelectTabByName?.Invoke("Editor");
                    break;
                case "Log":
                    SelectTabByName?.Invoke("Creator");
                    break;
                default:
                    break;
            }
        }

        public async Task GetCalendars()
        {
            // The whole load runs inside a CursorScoped built from the view's SetCursor delegate
            // and disposed when this block ends.
            using (new CursorScoped (SetCursor, null))
            {
                Logger.Log("Getting your calendars...", "GetCalendars");

                // Starts empty, so after an authorization failure the rest runs with zero
                // calendars: SelectedCalendar becomes null and the Get Events button stays as it
                // was.
                List<CalendarListEntry> calendars = new List<CalendarListEntry>();
                try
                {
                    calendars = GCalAPIHelper.Instance.DoWithAuthCheck(() =>
                    {
                        // The minimum access setting is passed as its string form, so the returned
                        // list has already been narrowed by that role.
                        return GCalAPIHelper.Instance.ListAllCalendars(Settings.Instance.MinCalendarAccess.ToString());
                    });
                }
                catch (AuthorizationFailedException authFailed)
                {
                    await ExceptionHandling.DumpAuthFailedException(authFailed, isCrashing: true);
                }

                Logger.Log($"Calendars retrieved ({calendars.Count})", "GetCalendars");
                Logger.Log($"Calendar access setting: {Settings.Instance.MinCalendarAccess}", "GetCalendars");

                // Sorted by Summary, and the assignment goes through the Calendars setter, which
                // picks the primary calendar.
                Calendars = new ObservableCollection<CalendarListEntry>(calendars.OrderBy(c => c.Summary));

                // Copy/move targets: with Owner as the minimum only owned calendars qualify,
                // otherwise owner or writer ones; reader calendars are never offered.
                if (Settings.Instance.MinCalendarAccess == CalendarAccessRole.Owner)
                {
                    EditorTabVM.CopyMoveCalendars = new ObservableCollection<CalendarListEntry>(Calendars.Where(c => c.AccessRole == "owner").OrderBy(c => c.Summary));
                }
                else
                {
                    EditorTabVM.CopyMoveCalendars = new ObservableCollection<CalendarListEntry>(Calendars.Where(c => c.AccessRole == "owner" || c.AccessRole == "writer").OrderBy(c => c.Summary));
                }

                // The editor is the one tab not restored in SetUpTabVMs; its state is restored
                // here, after CopyMoveCalendars has been filled.
                EditorTabVM.RestoreModal();

                // Enabled only when at least one calendar came back; nothing here disables it
                // again.
                if (Calendars.Any())
                {
                    SearchTabVM.IsGetEventsButtonEnabled = true;
                }

                Logger.UpdateLogLocations();
            }
        }

        public void ToggleTheme()
        {
            ThemeManager.Instance.ToggleTheme();
        }

        public void OpenGoogleCalendar()
        {
            Common.OpenURLForAnyPlatform("https://calendar.google.com");
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_GoogleCalendar");
        }

        public async Task OpenDonation()
        {
            await OpenDonationDialog?.Invoke();
        }

        public void ExportEvents()
        {
            // The suffix is the local time as year.month.day.hour.minute.second in parentheses.
            string timeCreatedSuffix = string.Format("({0:yyyy.MM.dd.HH.mm.ss})", DateTime.Now);
            string savePath = Path.Combine(CommonBase.LogDirectory, "Exported Events " + timeCreatedSuffix + ".json");
            // Only the checked events are written, whether or not the list is currently showing
            // all found events.
            FileUtils.Write(savePath, Serialize.SerializeObject(FilteredEvents));

            CommonBase.DialogManager.Show("The selected events have been exported to " + savePath);
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_ExportEvents");
        }

        public void ExportLog()
        {
            string timeCreatedSuffix = string.Format("({0:yyyy.MM.dd.HH.mm.ss})", DateTime.Now);
            string savePath = Path.Combine(CommonBase.LogDirectory, "Log " + timeCreatedSuffix + ".log");
            FileUtils.Write(savePath, Logger.LogContents);

            CommonBase.DialogManager.Show("The Log has been exported to " + savePath);
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_LogFile");
        }

        public void OpenSubmitReport()
        {
            CommonBase.OpenSubmitReportDialog(BugOrFeature.Bug, null, null, null);
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_Feedback");
        }

        public void OpenHelp()
        {
            // The embedded help PDF is copied into the user settings folder on every call and then
            // opened from there.
            string savePath = Path.Combine(CommonBase.UserSettings, "Help.pdf");
            using (Stream resource = AssetLoader.Open(new Uri("avares://Bulk Edit Calendar Events_WPF/Resources/Help.pdf")))
            using (MemoryStream memStream = new MemoryStream())
            {
                resource.CopyTo(memStream);
                FileUtils.WriteBytes(savePath, memStream.ToArray());
            }

            // UseShellExecute lets the operating system open the document with its default viewer
            // instead of treating the path as a program.
            Process.Start(new ProcessStartInfo(savePath) { UseShellExecute = true });
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Toolbar_HelpFile");
        }

        public async Task OpenSettings()
        {
            await OpenSettingsDialog?.Invoke();
        }

        public void SelectAllEvents()
        {
            Logger.Log("Select all clicked", "SelectAll", showInLog: true);
            // The list is first rebuilt to show all found events, so the loop below checks every
            // found event and not only the visible checked ones.
            SetFilteredEventsState(false);

            // FilteredEvents changes only through the OnChecked handlers attached in
            // CreateCheckEvent, not directly here.
            foreach (var e in EventCheckItems)
                e.IsChecked = true;

            FirePropertyChanged(nameof(SelectedEventsLabel));
        }

        public void DeselectAllEvents()
        {
            Logger.Log("Select none clicked", "SelectNone", showInLog: true);
            SetFilteredEventsState(false);

            foreach (var e in EventCheckItems)
                e.IsChecked = false;

            FirePropertyChanged(nameof(SelectedEventsLabel));
        }

        public void SortEvents(EnumerationExtension.EnumerationMember sortByMember)
        {
            // Any member other than Title, Location or Description falls to the default branch and
            // sorts by start time.
            Sort sortBy = (Sort)sortByMember.Value;

            List<CheckEvent> sortedEvents = new List<CheckEvent>();

            switch (sortBy)
            {
                case Sort.Title:
                    // ToList materializes the sorted order before the Clear below, so clearing
                    // does not empty sortedEvents.
                    sortedEvents = EventCheckItems.OrderBy(e => e.Event.Summary).ToList();
                    break;
                case Sort.Location:
                    sortedEvents = EventCheckItems.OrderBy(e => e.Event.Location).ToList();
                    break;
                case Sort.Description:
                    sortedEvents = EventCheckItems.OrderBy(e => e.Event.Description).ToList();
                    break;
                default:
                    sortedEvents = EventCheckItems.OrderBy(e => e.Event.Start.Value()).ToList();
                    break;
            }

            EventCheckItems.Clear(); //We're rebuilding the whole sorted collection so we shouldn't be tracking the previous entries
            // The new collection wraps the same CheckEvent objects, so their checked state and
            // OnChecked handlers carry over, and the setter notifies the view of the replacement.
            EventCheckItems = new ObservableCollection<CheckEvent>(sortedEvents);
        }

        public void ChangeVisibility()
        {
            // Flips between showing only checked events and showing all found events.
            SetFilteredEventsState(!showOnlyFilteredEvents);
        }

        public void KoFi()
        {
            Common.OpenURLForAnyPlatform("http://ko-fi.example/supportpage");
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Footer_BuyMeACoffee");
        }

        public void DismissAnnouncement()
        {
            Annoucement = null;
        }

        public void OpenAnnouncement()
        {
            // Runs the announcement's action if there is one; a null announcement or action does
            // nothing.
            Annoucement?.Action?.Invoke();
        }

        public void OpenDiscord()
        {
            Common.OpenURLForAnyPlatform("https://discord.example/invite");
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "Footer_OpenDiscord");
        }

        public void WindowClosing()
        {
            // Each tab saves its own state first; Settings.SaveSettings runs after all four.
            SearchTabVM.SaveModal();
            FilterTabVM.SaveModal();
            EditorTabVM.SaveModal();
            CreatorTabVM.SaveModal();

            Settings.SaveSettings();
        }

        public CheckEvent CreateCheckEvent(Event e, bool isChecked = false)
        {
            CheckEvent result = new CheckEvent(e, isChecked);
            // The handler captures e, so checking or unchecking an item adds it to or removes it
            // from FilteredEvents and refreshes the label.
            result.OnChecked += (val) =>
            {
                if (val)
                {
                    FilteredEvents.Add(e);
                }
                else
                {
                    FilteredEvents.Remove(e);
                }

                FirePropertyChanged(nameof(SelectedEventsLabel));
            };

            return result;
        }

        private void SetUpTabVMs()
        {
            // ParentViewModel is set in the initializer, before any RestoreModal call below runs.
            SearchTabVM = new SearchTabViewModel(){ ParentViewModel = this };
            FilterTabVM = new FilterTabViewModel(){ ParentViewModel = this };
            EditorTabVM = new EditorTabViewModel(){ ParentViewModel = this };
            CreatorTabVM = new CreatorTabViewModel(){ ParentViewModel = this };

            //Restore Modal Search
            SearchTabVM.RestoreModal();
            FilterTabVM.RestoreModal();
            CreatorTabVM.RestoreModal();
        }

        private void CheckSelectedCalendarAccessRole()
        {
            // Owner and writer enable the Creator tab and give the editor write access; reader
            // does the opposite and shows the read-only warning; any other role string leaves all
            // three values as they were.
            switch (SelectedCalendar.AccessRole)
            {
                case "owner":
                case "writer":
                    CreatorTabVM.IsCreatorTabEnabled = true;
                    EditorTabVM.AccessRole = CalendarAccessRole.Writer;
                    IsReadOnlyWarningVisible = false;
                    break;
                case "reader":
                    CreatorTabVM.IsCreatorTabEnabled = false;
                    EditorTabVM.AccessRole = CalendarAccessRole.Reader;
                    IsReadOnlyWarningVisible = true;
                    break;
                default:
                    break;
            }
        }

        private void SetFilteredEventsState(bool filtered)
        {
            // With no found events nothing changes, not even showOnlyFilteredEvents.
            if (!FoundEvents.Any()) return;

            // The list is rebuilt only when the mode actually changes, but the new mode is
            // recorded in every case past the empty check.
            if (filtered != showOnlyFilteredEvents)
            {
                if (filtered)
                {
                    EventCheckItems.Clear();
                    // Fresh CheckEvents are created, all checked; the handler is attached after
                    // construction, so isChecked: true does not add the event to FilteredEvents a
                    // second time.
                    EventCheckItems.AddRange(FilteredEvents.Select(e => CreateCheckEvent(e, isChecked: true)));

                    Logger.Log(string.Format("Changing filtered visibility from {0} to {1}", showOnlyFilteredEvents, filtered), "SetFilteredEventsState", showInLog: true);
                    VisibilityTooltip = "Show all events";
                }
                else
                {
                    EventCheckItems.Clear();
                    // Each found event is shown checked exactly when FilteredEvents already
                    // contains it.
                    EventCheckItems.AddRange(FoundEvents.Select(e => CreateCheckEvent(e, isChecked: FilteredEvents.Contains(e))));

                    Logger.Log(string.Format("Changing filtered visibility from {0} to {1}", showOnlyFilteredEvents, filtered), "SetFilteredEventsState", showInLog: true);
                    VisibilityTooltip = "Show only checked events";
                }
            }
            showOnlyFilteredEvents = filtered;
        }
    }
}
