/*
 * Holds the settings of a bulk event editor and applies them to a list of filtered calendar
 * events, then lets the most recent run be undone. Each editor (title, location, description,
 * copy/move, duration, timezone, delete, recurrence, guests, reminders, visibility, availability,
 * color, conferencing) has an on/off flag and option properties that raise change notifications
 * for UI binding. ApplyChanges validates the selection, walks a snapshot of the events on a
 * background task, and sends each event through ApplyEditsToEvent, which runs the helper edits in
 * a fixed order, saves the event and records undo steps in undoList. UndoLastEdit later replays
 * those steps against fresh server copies and then clears the list. Progress, busy state, the
 * selected calendar and the search reload all go through ParentViewModel, so both long operations
 * depend on it being set.
 */
using Avalonia.Threading;
using Base;
using Google;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using CalendarDay = Google.Apis.Calendar.v3.Data.CalendarListEntry;
using EventColor = Base.EventColor;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    /// <summary>
    /// ParentViewModel, FirePropertyChanged and RememberSettings are not declared in this class, so
    /// they come from the TabViewModel base chain; everything here assumes ParentViewModel is
    /// assigned before ApplyChanges or UndoLastEdit runs.
    /// </summary>
    public class EditorTabViewModel : TabViewModel
    {
        public EditorTabViewModel()
        {
            // The helper receives this instance, and ApplyEditsToEvent routes every per-editor
            // step through it.
            eventEditorHelper = new EventEditorHelper(this);
        }

        private EventEditorHelper eventEditorHelper;

        #region Editor Properties

        #region Title Editor
        /// <summary>
        /// Each Use*Editor flag feeds the checks in ApplyChanges: when all fourteen are false the
        /// edit is refused, and for read-only calendars every flag except copy/move triggers a skip
        /// warning.
        /// </summary>
        private bool useTitleEditor;
        public bool UseTitleEditor
        {
            get => useTitleEditor;
            set
            {
                useTitleEditor = value;
                FirePropertyChanged(nameof(UseTitleEditor));
            }
        }

        private string title;
        public string Title
        {
            get => title;
            set
            {
                title = value;
                FirePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Computed from TitleAppendReplace; for example ReplaceAll yields "New title text",
        /// AppendTo yields "Text to append", and any value outside the three handled cases yields
        /// an empty string.
        /// </summary>
        public string TitleWatermark => GetWatermark(TitleAppendReplace, "title");

        private AppendReplace titleAppendReplace;
        /// <summary>
        /// The setter also raises TitleWatermark because that property has no setter of its own, so
        /// a bound hint would otherwise keep showing the text for the previous mode.
        /// </summary>
        public AppendReplace TitleAppendReplace
        {
            get => titleAppendReplace;
            set
            {
                titleAppendReplace = value;
                FirePropertyChanged(nameof(TitleAppendReplace));
                FirePropertyChanged(nameof(TitleWatermark));
            }
        }

        /// <summary>
        /// Holds the beginning-or-end choice for the append mode; it is stored and bound like the
        /// other options and not read anywhere in this class.
        /// </summary>
        private BeginningEnd titleAppendMethod;
        public BeginningEnd TitleAppendMethod
        {
            get => titleAppendMethod;
            set
            {
                titleAppendMethod = value;
                FirePropertyChanged(nameof(TitleAppendMethod));
            }
        }

        /// <summary>
        /// Holds the pattern for the pattern-replace mode; it sits next to Title, which shows
        /// "Replacement text" as its hint in that mode.
        /// </summary>
        private string titleReplacePattern;
        public string TitleReplacePattern
        {
            get => titleReplacePattern;
            set
            {
                titleReplacePattern = value;
                FirePropertyChanged(nameof(TitleReplacePattern));
            }
        }
        #endregion

        #region Location Editor
        /// <summary>
        /// The location editor repeats the title editor's layout: a flag, a text value, a mode
        /// whose setter also refreshes LocationWatermark, an append position and a replace pattern.
        /// </summary>
        private bool useLocationEditor;
        public bool UseLocationEditor
        {
            get => useLocationEditor;
            set
            {
                useLocationEditor = value;
                FirePropertyChanged(nameof(UseLocationEditor));
            }
        }

        private string location;
        public string Location
        {
            get => location;
            set
            {
                location = value;
                FirePropertyChanged(nameof(Location));
            }
        }

        /// <summary>
        /// Same mapping as TitleWatermark with "location" as the key, so ReplaceAll shows "New
        /// location text".
        /// </summary>
        public string LocationWatermark => GetWatermark(LocationAppendReplace, "location");

        private AppendReplace locationAppendReplace;
        public AppendReplace LocationAppendReplace
        {
            get => locationAppendReplace;
            set
            {
                locationAppendReplace = value;
                FirePropertyChanged(nameof(LocationAppendReplace));
                // Refreshing the watermark here keeps the computed hint in step with the mode, as
                // in the title editor.
                FirePropertyChanged(nameof(LocationWatermark));
            }
        }

        private BeginningEnd locationAppendMethod;
        public BeginningEnd LocationAppendMethod
        {
            get => locationAppendMethod;
            set
            {
                locationAppendMethod = value;
                FirePropertyChanged(nameof(LocationAppendMethod));
            }
        }

        private string locationReplacePattern;
        public string LocationReplacePattern
        {
            get => locationReplacePattern;
            set
            {
                locationReplacePattern = value;
                FirePropertyChanged(nameof(LocationReplacePattern));
            }
        }
        #endregion

        #region Description Editor
        /// <summary>
        /// The description editor repeats the same five-part layout as the title and location
        /// editors.
        /// </summary>
        private bool useDescriptionEditor;
        public bool UseDescriptionEditor
        {
            get => useDescriptionEditor;
            set
            {
                useDescriptionEditor = value;
                FirePropertyChanged(nameof(UseDescriptionEditor));
            }
        }

        private string description;
        public string Description
        {
            get => description;
            set
            {
                description = value;
                FirePropertyChanged(nameof(Description));
            }
        }

        public string DescriptionWatermark => GetWatermark(DescriptionAppendReplace, "description");

        private AppendReplace descriptionAppendReplace;
        public AppendReplace DescriptionAppendReplace
        {
            get => descriptionAppendReplace;
            set
            {
                descriptionAppendReplace = value;
                FirePropertyChanged(nameof(DescriptionAppendReplace));
                // Needed because DescriptionWatermark is read-only and derived from this mode.
                FirePropertyChanged(nameof(DescriptionWatermark));
            }
        }

        private BeginningEnd descriptionAppendMethod;
        public BeginningEnd DescriptionAppendMethod
        {
            get => descriptionAppendMethod;
            set
            {
                descriptionAppendMethod = value;
                FirePropertyChanged(nameof(DescriptionAppendMethod));
            }
        }

        private string descriptionReplacePattern;
        public string DescriptionReplacePattern
        {
            get => descriptionReplacePattern;
            set
            {
                descriptionReplacePattern = value;
                FirePropertyChanged(nameof(DescriptionReplacePattern));
            }
        }
        #endregion

        #region Copy/Move Editor
        /// <summary>
        /// Copy/move is the one editor that still runs on a calendar where the user only has read
        /// access; ApplyEditsToEvent calls nothing else in that case.
        /// </summary>
        private bool useCopyMoveEditor;
        public bool UseCopyMoveEditor
        {
            get => useCopyMoveEditor;
            set
            {
                useCopyMoveEditor = value;
                FirePropertyChanged(nameof(UseCopyMoveEditor));
            }
        }

        /// <summary>
        /// For read-only calendars the AccessRole setter forces this to Copy, overwriting whatever
        /// the user picked.
        /// </summary>
        private CopyMove copyMove;
        public CopyMove CopyMove
        {
            get => copyMove;
            set
            {
                copyMove = value;
                FirePropertyChanged(nameof(CopyMove));
            }
        }

        /// <summary>
        /// Forced to Calendar by the AccessRole setter when the role is read-only.
        /// </summary>
        private CopyMoveMethod copyMoveMethod;
        public CopyMoveMethod CopyMoveMethod
        {
            get => copyMoveMethod;
            set
            {
                copyMoveMethod = value;
                FirePropertyChanged(nameof(CopyMoveMethod));
            }
        }

        /// <summary>
        /// Starts at 1 so the amount field begins with a usable non-zero shift.
        /// </summary>
        private int copyMoveAmount = 1;
        public int CopyMoveAmount
        {
            get => copyMoveAmount;
            set
            {
                copyMoveAmount = value;
                FirePropertyChanged(nameof(CopyMoveAmount));
            }
        }

        private TimeType copyMoveTimeType;
        public TimeType CopyMoveTimeType
        {
            get => copyMoveTimeType;
            set
            {
                copyMoveTimeType = value;
                FirePropertyChanged(nameof(CopyMoveTimeType));
            }
        }

        private EarlierLater copyMoveEarlierLater;
        public EarlierLater CopyMoveEarlierLater
        {
            get => copyMoveEarlierLater;
            set
            {
                copyMoveEarlierLater = value;
                FirePropertyChanged(nameof(CopyMoveEarlierLater));
            }
        }

        /// <summary>
        /// A flag for keeping the event's end during copy/move; it is only stored and bound here.
        /// </summary>
        private bool copyMoveRetainEnd;
        public bool CopyMoveRetainEnd
        {
            get => copyMoveRetainEnd;
            set
            {
                copyMoveRetainEnd = value;
                FirePropertyChanged(nameof(CopyMoveRetainEnd));
            }
        }

        /// <summary>
        /// DateTime.Today is read once when the view model is built, so the default target stays at
        /// that day's midnight for the life of this instance.
        /// </summary>
        private DateTime copyMoveTargetDate = DateTime.Today;
        public DateTime CopyMoveTargetDate
        {
            get => copyMoveTargetDate;
            set
            {
                copyMoveTargetDate = value;
                FirePropertyChanged(nameof(CopyMoveTargetDate));
            }
        }

        #region Calendars
        /// <summary>
        /// The list of calendars offered as copy/move targets, replaced as a whole rather than
        /// edited item by item.
        /// </summary>
        private ObservableCollection<CalendarDay> copyMoveCalendars;
        public ObservableCollection<CalendarDay> CopyMoveCalendars
        {
            get => copyMoveCalendars;
            set
            {
                copyMoveCalendars = value;
                FirePropertyChanged(nameof(CopyMoveCalendars));
                // Assigning a new list also selects its first calendar; an empty list gives a null
                // selection through FirstOrDefault, and assigning null makes FirstOrDefault throw,
                // because LINQ rejects a null source.
                CopyMoveSelectedCalendar = copyMoveCalendars.FirstOrDefault();
            }
        }

        private CalendarDay copyMoveSelectedCalendar;
        public CalendarDay CopyMoveSelectedCalendar
        {
            get => copyMoveSelectedCalendar;
            set
            {
                copyMoveSelectedCalendar = value;
                FirePropertyChanged(nameof(CopyMoveSelectedCalendar));
            }
        }
        #endregion

        #endregion

        #region Duration Editor
        /// <summary>
        /// The duration editor has two option groups, a longer/shorter change and a specific length
        /// or time range; ChangeDurationMethod chooses between them.
        /// </summary>
        private bool useDurationEditor;
        public bool UseDurationEditor
        {
            get => useDurationEditor;
            set
            {
                useDurationEditor = value;
                FirePropertyChanged(nameof(UseDurationEditor));
            }
        }

        private ChangeDurationMethod changeDurationMethod;
        public ChangeDurationMethod ChangeDurationMethod
        {
            get => changeDurationMethod;
            set
            {
                changeDurationMethod = value;
                FirePropertyChanged(nameof(ChangeDurationMethod));
            }
        }

        /// <summary>
        /// Starts at 1 so a longer/shorter change defaults to one unit rather than zero.
        /// </summary>
        private double durationLongerShorterAmount = 1;
        public double DurationLongerShorterAmount
        {
            get => durationLongerShorterAmount;
            set
            {
                durationLongerShorterAmount = value;
                FirePropertyChanged(nameof(DurationLongerShorterAmount));
            }
        }

        private TimeType durationLongerShorterTimeType;
        public TimeType DurationLongerShorterTimeType
        {
            get => durationLongerShorterTimeType;
            set
            {
                durationLongerShorterTimeType = value;
                FirePropertyChanged(nameof(DurationLongerShorterTimeType));
            }
        }

        private LongerShorter durationLongerShorter;
        public LongerShorter DurationLongerShorter
        {
            get => durationLongerShorter;
            set
            {
                durationLongerShorter = value;
                FirePropertyChanged(nameof(DurationLongerShorter));
            }
        }

        /// <summary>
        /// Starts at 1, as the longer/shorter amount does.
        /// </summary>
        private double durationSpecificAmount = 1;
        public double DurationSpecificAmount
        {
            get => durationSpecificAmount;
            set
            {
                durationSpecificAmount = value;
                FirePropertyChanged(nameof(DurationSpecificAmount));
            }
        }

        private TimeType durationSpecificTimeType;
        public TimeType DurationSpecificTimeType
        {
            get => durationSpecificTimeType;
            set
            {
                durationSpecificTimeType = value;
                FirePropertyChanged(nameof(DurationSpecificTimeType));
            }
        }

        private bool durationSpecificAllDay;
        public bool DurationSpecificAllDay
        {
            get => durationSpecificAllDay;
            set
            {
                durationSpecificAllDay = value;
                FirePropertyChanged(nameof(DurationSpecificAllDay));
            }
        }

        /// <summary>
        /// The start and end defaults are each read from the clock when the view model is built, so
        /// they begin almost equal and the range is empty until the user changes one of them.
        /// </summary>
        private DateTime durationSpecificStartTime = DateTime.Now;
        public DateTime DurationSpecificStartTime
        {
            get => durationSpecificStartTime;
            set
            {
                durationSpecificStartTime = value;
                FirePropertyChanged(nameof(DurationSpecificStartTime));
            }
        }

        private DateTime durationSpecificEndTime = DateTime.Now;
        public DateTime DurationSpecificEndTime
        {
            get => durationSpecificEndTime;
            set
            {
                durationSpecificEndTime = value;
                FirePropertyChanged(nameof(DurationSpecificEndTime));
            }
        }
        #endregion

        #region Timezone Editor
        private bool useTimezoneEditor;
        public bool UseTimezoneEditor
        {
            get => useTimezoneEditor;
            set
            {
                useTimezoneEditor = value;
                FirePropertyChanged(nameof(UseTimezoneEditor));
            }
        }

        /// <summary>
        /// Stays null until Timezones is first read; StartTimezone and EndTimezone stay null until
        /// then as well.
        /// </summary>
        private ObservableCollection<Timezone> timezones;
        public ObservableCollection<Timezone> Timezones
        {
            get
            {
                // The list is built on first read only, and the same call sets both timezones to
                // its first entry, so a bound ComboBox gets its items and a selection together. An
                // empty list from PopulateTimezones would make the index throw.
                if (timezones == null)
                {
                    timezones = new ObservableCollection<Timezone>(Timezone.PopulateTimezones());
                    StartTimezone = timezones[0];
                    EndTimezone = timezones[0];
                }
                return timezones;
            }
        }

        private Timezone startTimezone;
        public Timezone StartTimezone
        {
            get => startTimezone;
            set
            {
                startTimezone = value;
                FirePropertyChanged(nameof(StartTimezone));
            }
        }

        /// <summary>
        /// Whether the end time takes its own timezone rather than sharing StartTimezone; the flag
        /// is only stored and bound here.
        /// </summary>
        private bool useDifferentEndTimezone;
        public bool UseDifferentEndTimezone
        {
            get => useDifferentEndTimezone;
            set
            {
                useDifferentEndTimezone = value;
                FirePropertyChanged(nameof(UseDifferentEndTimezone));
            }
        }

        private Timezone endTimezone;
        public Timezone EndTimezone
        {
            get => endTimezone;
            set
            {
                endTimezone = value;
                FirePropertyChanged(nameof(EndTimezone));
            }
        }
        #endregion

        #region Delete Editor
        /// <summary>
        /// When set on a writable calendar, ApplyEditsToEvent deletes each event and returns before
        /// any other editor runs, and ApplyChanges first asks for confirmation.
        /// </summary>
        private bool useDeleteEditor;
        public bool UseDeleteEditor
        {
            get => useDeleteEditor;
            set
            {
                useDeleteEditor = value;
                FirePropertyChanged(nameof(UseDeleteEditor));
            }
        }
        #endregion

        #region Recurrence Editor
        private bool useRecurrenceEditor;
        public bool UseRecurrenceEditor
        {
            get => useRecurrenceEditor;
            set
            {
                useRecurrenceEditor = value;
                FirePropertyChanged(nameof(UseRecurrenceEditor));
            }
        }

        /// <summary>
        /// Starts with an empty RRULE; ApplyChanges treats an empty RRULE with the recurrence
        /// editor on as "not configured" and offers to open the dialog.
        /// </summary>
        public RecurrenceEditorViewModel RecurrenceEditorViewModel { get; set; } = new RecurrenceEditorViewModel("", MonthRepeat.ByDayOfMonth);

        /// <summary>
        /// A public delegate the view assigns so the view model can open the recurrence dialog
        /// without holding a reference to a window.
        /// </summary>
        public Func<Task> OpenRecurrenceEditorDialog;

        /// <summary>
        /// Awaits whatever task the view's delegate returns, so ApplyChanges can wait for the
        /// dialog before it returns.
        /// </summary>
        public async Task OpenRecurrenceEditor()
        {
            await OpenRecurrenceEditorDialog?.Invoke();
        }
        #endregion

        #region Guest Editor
        private bool useGuestEditor;
        public bool UseGuestEditor
        {
            get => useGuestEditor;
            set
            {
                useGuestEditor = value;
                FirePropertyChanged(nameof(UseGuestEditor));
            }
        }

        /// <summary>
        /// The add/remove choice for guests; the guest text in Guests is stored as a single string
        /// here.
        /// </summary>
        private AddRemove guestAddRemove;
        public AddRemove GuestAddRemove
        {
            get => guestAddRemove;
            set
            {
                guestAddRemove = value;
                FirePropertyChanged(nameof(GuestAddRemove));
            }
        }

        private string guests;
        public string Guests
        {
            get => guests;
            set
            {
                guests = value;
                FirePropertyChanged(nameof(Guests));
            }
        }
        #endregion

        #region Reminder Editor
        private bool useReminderEditor;
        public bool UseReminderEditor
        {
            get => useReminderEditor;
            set
            {
                useReminderEditor = value;
                FirePropertyChanged(nameof(UseReminderEditor));
            }
        }

        /// <summary>
        /// The add/remove choice for reminders; adding uses ReminderType, ReminderAmount and
        /// ReminderTimeType, and removing has its own type selector below.
        /// </summary>
        private AddRemove reminderAddRemove;
        public AddRemove ReminderAddRemove
        {
            get => reminderAddRemove;
            set
            {
                reminderAddRemove = value;
                FirePropertyChanged(nameof(ReminderAddRemove));
            }
        }

        private ReminderType reminderType;
        public ReminderType ReminderType
        {
            get => reminderType;
            set
            {
                reminderType = value;
                FirePropertyChanged(nameof(ReminderType));
            }
        }

        /// <summary>
        /// Starts at 1, as the other amount fields do.
        /// </summary>
        private int reminderAmount = 1;
        public int ReminderAmount
        {
            get => reminderAmount;
            set
            {
                reminderAmount = value;
                FirePropertyChanged(nameof(ReminderAmount));
            }
        }

        private TimeType reminderTimeType;
        public TimeType ReminderTimeType
        {
            get => reminderTimeType;
            set
            {
                reminderTimeType = value;
                FirePropertyChanged(nameof(ReminderTimeType));
            }
        }

        /// <summary>
        /// A separate type selector for removing reminders, so switching between add and remove
        /// keeps both choices.
        /// </summary>
        private ReminderType removeRemindersType;
        public ReminderType RemoveRemindersType
        {
            get => removeRemindersType;
            set
            {
                removeRemindersType = value;
                FirePropertyChanged(nameof(RemoveRemindersType));
            }
        }
        #endregion

        #region Visibility Editor
        private bool useVisibilityEditor;
        public bool UseVisibilityEditor
        {
            get => useVisibilityEditor;
            set
            {
                useVisibilityEditor = value;
                FirePropertyChanged(nameof(UseVisibilityEditor));
            }
        }

        /// <summary>
        /// The target visibility; it is applied only when UseVisibilityEditor is set on a writable
        /// calendar.
        /// </summary>
        private CalendarVisibility visibility;
        public CalendarVisibility Visibility
        {
            get => visibility;
            set
            {
                visibility = value;
                FirePropertyChanged(nameof(Visibility));
            }
        }
        #endregion

        #region Availability Editor
        private bool useAvailabilityEditor;
        public bool UseAvailabilityEditor
        {
            get => useAvailabilityEditor;
            set
            {
                useAvailabilityEditor = value;
                FirePropertyChanged(nameof(UseAvailabilityEditor));
            }
        }

        private Availability availability;
        public Availability Availability
        {
            get => availability;
            set
            {
                availability = value;
                FirePropertyChanged(nameof(Availability));
            }
        }
        #endregion

        
        #region Color Editor
        private bool useColorEditor;
        public bool UseColorEditor
        {
            get => useColorEditor;
            set
            {
                useColorEditor = value;
                FirePropertyChanged(nameof(UseColorEditor));
            }
        }

        /// <summary>
        /// Like Timezones, this stays null until first read.
        /// </summary>
        private ObservableCollection<EventColor> colors;
        public ObservableCollection<EventColor> Colors
        {
            get
            {
                // On first read the colors are loaded and the first one is selected, so
                // SelectedColor stays null until Colors has been read. An empty color list would
                // make the index throw.
                if (colors == null)
                {
                    colors = new ObservableCollection<EventColor>(EventColor.GetGoogleCalendarColors());
                    SelectedColor = colors[0];
                }
                return colors;
            }
        }

        private EventColor selectedColor;
        public EventColor SelectedColor
        {
            get => selectedColor;
            set
            {
                selectedColor = value;
                FirePropertyChanged(nameof(SelectedColor));
            }
        }
        #endregion

        #region Conferencing Editor
        private bool useConferencingEditor;
        public bool UseConferencingEditor
        {
            get => useConferencingEditor;
            set
            {
                useConferencingEditor = value;
                FirePropertyChanged(nameof(UseConferencingEditor));
            }
        }

        /// <summary>
        /// The add/remove choice for conferencing; ConferencingType and
        /// OverwriteExistingConferencing refine it.
        /// </summary>
        private AddRemove conferencingAddRemove;
        public AddRemove ConferencingAddRemove
        {
            get => conferencingAddRemove;
            set
            {
                conferencingAddRemove = value;
                FirePropertyChanged(nameof(ConferencingAddRemove));
            }
        }

        private ConferencingType conferencingType;
        public ConferencingType ConferencingType
        {
            get => conferencingType;
            set
            {
                conferencingType = value;
                FirePropertyChanged(nameof(ConferencingType));
            }
        }

        private bool overwriteExistingConferencing;
        public bool OverwriteExistingConferencing
        {
            get => overwriteExistingConferencing;
            set
            {
                overwriteExistingConferencing = value;
                FirePropertyChanged(nameof(OverwriteExistingConferencing));
            }
        }
        #endregion

        #endregion

        #region Editor Functions

        /// <summary>
        /// Shows a beta notice, then replays the undo steps recorded by the last ApplyChanges
        /// against the currently selected calendar. Each entry's event is fetched fresh, its
        /// instructions are applied, and the result is saved. The list is then cleared, the undo
        /// button is disabled and the search tab reloads. Only one edit run can be undone, because
        /// ApplyChanges replaces undoList each time.
        /// </summary>
        public async void UndoLastEdit()
        {
            _ = await CommonBase.DialogManager.Show("Heads up: this feature is still considered to be in \"beta\", meaning that the changes you just made may not be undone perfectly.Please contact the developer with any discrepancies or issues you encounter");
            // The two actions set ParentViewModel.IsBusy on and off around this block; because the
            // block awaits the background task, the busy state lasts until the whole undo
            // finishes.
            using (new ActionScoped(() => ParentViewModel.IsBusy = true,
                                    () => ParentViewModel.IsBusy = false))
            {
                // Undo proceeds only if at least one recorded entry carries an instruction;
                // otherwise the user is told there is nothing to undo.
                if (undoList.Any() && undoList.Any(p => p.UndoInstructions.Any()))
                {
                    await Dispatcher.UIThread.InvokeAsync(() => ParentViewModel.Progress = 0);
                    Logger.ResetErrors();
                    // The count in this header is the number of recorded event entries, not the
                    // number of individual instructions.
                    Logger.Log($"====== UNDOING CHANGES ({undoList.Count}) ======", "UndoEdit");
                    GoogleAnalytics.Event(TrackCategories.Editor, "UndoEdit");
                    await Task.Run(async () =>
                    {
                        int count = 0;
                        // Progress is the entry's index scaled to 0..100, so with 4 entries the
                        // one at index 2 reports 2*100/4 = 50; skipped entries report too, so the
                        // bar still advances.
                        foreach (EventEditResult editToUndo in undoList)
                        {
                            if (editToUndo.UndoInstructions == null)
                            {
                                UpdateProgress(undoList.IndexOf(editToUndo) * 100 / undoList.Count);
                                continue;
                            }
                            List<UndoInstructions> undos = editToUndo.UndoInstructions;
                            // Null instructions are removed from the stored list in place, so an
                            // entry that held only nulls is treated as empty and skipped.
                            _ = undos.RemoveAll(p => p == null);
                            if (!undos.Any())
                            {
                                UpdateProgress(undoList.IndexOf(editToUndo) * 100 / undoList.Count);
                                continue;
                            }

                            Google.Apis.Calendar.v3.Data.Event matchingEvent = null;

                            try
                            {
                                // The current server copy is fetched rather than the one held from
                                // the edit. It is looked up in the currently selected calendar by the
                                // id recorded after copy/move; one not found there fails like any
                                // step below.
                                matchingEvent = GCalAPIHelper.Instance.GetEvent(editToUndo.ResultEventId, ParentViewModel.SelectedCalendar.Id);

                                // Logged before any change is applied, so the log shows which
                                // event a following error belongs to.
                                Logger.Log("Undoing changes for " + matchingEvent?.Id, "UndoEdit");

                                foreach (UndoInstructions undo in undos)
                                {
                                    // The instructions are applied in their stored order, which
                                    // ApplyEditsToEvent reversed, so the most recent change is
                                    // undone first.
                                    undo.UndoEventChange(matchingEvent);
                                }

                                // The revert is saved with false in the notification slot, where
                                // the edit path passes Settings.Instance.SendNotifications, so
                                // guests are not notified of an undo.
                                _ = GCalAPIHelper.Instance.UpdateEvent(matchingEvent, ParentViewModel.SelectedCalendar.Id, false);
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Unable to undo changes of event " + matchingEvent?.Id + " ({0}). Please try again or contact the developer if you continue to experience this error", ex, "UndoEdit");
                                Logger.TroublesomeEvents.Add(matchingEvent);
                            }

                            // Counts every entry that reached the fetch, including ones that
                            // failed; the total is shown only when no errors were logged.
                            count++;
                            UpdateProgress(undoList.IndexOf(editToUndo) * 100 / undoList.Count);
                        }

                        // Forces the bar to 100 because the last per-entry update reports
                        // (n-1)*100/n, for example 75 with four entries.
                        UpdateProgress(100);

                        // Clearing the list and disabling the button means a second undo finds
                        // nothing.
                        undoList = new List<EventEditResult>();
                        IsUndoButtonEnabled = false;

                        // The search tab reloads on the UI thread so its event list shows the
                        // reverted data.
                        await Common.InvokeOnUIThreadAsync(() => ParentViewModel.SearchTabVM.GetEvents());

                        // ErrorCount covers only this undo, because ResetErrors ran before the
                        // loop.
                        if (Logger.ErrorCount > 0)
                        {
                            BECEDialogResult res = await CommonBase.DialogManager.Show("Some errors encountered", $"Done undoing changes of events (with {Logger.ErrorCount} errors. See Log for details)", "Ok", BECEDialogResult.OK, "Send to Developer", BECEDialogResult.SendEmail);
                            if (res == BECEDialogResult.SendEmail)
                            {
                                CommonBase.OpenSubmitReportDialog?.Invoke(BugOrFeature.Bug, "", "", null);
                            }
                        }
                        else
                        {
                            _ = await CommonBase.DialogManager.Show($"{count} changes undone");
                        }
                    });
                }
                else
                {
                    _ = await CommonBase.DialogManager.Show("No changes to undo");
                }
            }
            // Runs after the busy scope closes, whether or not anything was undone.
            Console.WriteLine("Done undoing changes");
            Logger.UpdateLogLocations();
        }

        /// <summary>
        /// If RememberSettings is on, the editor is restored to its saved state instead of being
        /// cleared; ApplyChanges calls this after editing when ClearEditorAfterEditing is set.
        /// </summary>
        public void ResetFields()
        {
            if (RememberSettings)
            {
                ModalEditorHelper.RestoreModal(this);
            }
            else
            {
                ModalEditorHelper.ResetEditor(this);
            }
        }

        /// <summary>
        /// Validates the request, then edits a snapshot of ParentViewModel.FilteredEvents on a
        /// background task, logging errors per event instead of stopping. It then saves the editor
        /// state, optionally resets it, reloads the search tab, enables undo if anything was
        /// recorded, and reports the outcome in a dialog.
        /// </summary>
        public async void ApplyChanges()
        {
            // The screenshot and serialized editor state are captured before validation, so they
            // reflect the request even when a check below returns early.
            CommonBase.EditorScreenshot = ParentViewModel.TakeScreenshot();
            CommonBase.EditorTabVM = Common.SerializeTabVM(this);

            using (new ActionScoped(() => ParentViewModel.IsBusy = true,
                                    () => ParentViewModel.IsBusy = false))
            {
                #region Error checks
                // An empty selection stops here, before the undo list is touched, so the previous
                // run can still be undone.
                if (!ParentViewModel.FilteredEvents.Any())
                {
                    _ = await CommonBase.DialogManager.Show("There aren't any events selected to edit");
                    return;
                }

                // Every one of the fourteen editor flags must be false for this refusal; any
                // single flag lets the edit continue.
                if (!UseTitleEditor
                && !UseLocationEditor
                && !UseDescriptionEditor
                && !UseCopyMoveEditor
                && !UseDurationEditor
                && !UseTimezoneEditor
                && !UseDeleteEditor
                && !UseRecurrenceEditor
                && !UseGuestEditor
                && !UseReminderEditor
                && !UseVisibilityEditor
                && !UseAvailabilityEditor
                && !UseColorEditor
                && !UseConferencingEditor)
                {
                    _ = await CommonBase.DialogManager.Show("No editing options are selected. Use the checkbox to the left of each editor to select how you want to edit the event(s)");
                    return;
                }

                // On a read-only calendar the warning only informs the user, and editing
                // continues; ApplyEditsToEvent runs copy/move alone in that case. The delete
                // confirmation, recurring notice and recurrence check below are skipped for
                // readers.
                if (AccessRole.IsReader())
                {
                    // UseCopyMoveEditor is the one flag left out here, because copy/move is the
                    // one editor a reader can still apply.
                    if (UseTitleEditor
                    || UseLocationEditor
                    || UseDescriptionEditor
                    || UseDurationEditor
                    || UseTimezoneEditor
                    || UseDeleteEditor
                    || UseRecurrenceEditor
                    || UseGuestEditor
                    || UseReminderEditor
                    || UseVisibilityEditor
                    || UseAvailabilityEditor
                    || UseColorEditor
                    || UseConferencingEditor)
                    {
                        _ = await CommonBase.DialogManager.Show("Read-only access", "You have a calendar selected where you only have read access, but you have some editors selected that can only be applied when you have write access (so these will be skipped)", "OK");
                        // Continue the edit -- it will instead only copy/move these events...
                    }
                }
                else
                {
                    if (UseDeleteEditor)
                    {
                        // Any answer other than Yes, including closing the dialog, cancels the
                        // whole edit.
                        BECEDialogResult deleteResult = await CommonBase.DialogManager.Show("ABOUT TO DELETE EVENTS", "You are about to delete events! Are you sure?", BECEDialogButtons.YesNo);
                        if (deleteResult != BECEDialogResult.Yes) return;
                    }

                    // Recurring event editing
                    if (Settings.Instance.ShowRecurringEventEditAlert)
                    {
                        // if one of the events is recurring
                        if (ParentViewModel.FilteredEvents.Any(e => !string.IsNullOrEmpty(e.RecurringEventId)))
                        {
                            // Only Cancel stops the edit; Continue is logged, and any other result
                            // proceeds without logging.
                            BECEDialogResult result = await ShowRecurringDialog();
                            if (result == BECEDialogResult.Continue)
                            { // user clicks continue
                                Logger.Log("User clicked Continue", "RecurringEventNotification", isVerbose: true);
                            }
                            else if (result == BECEDialogResult.Cancel)
                            { // user clicks cancel or closes dialog
                                Logger.Log("User clicked Cancel", "RecurringEventNotification", isVerbose: true);
                                return;
                            }
                        }
                    }

                    // Recurrence Editor
                    if (UseRecurrenceEditor)
                    {
                        // Recurrence was selected, yet they did not open the recurrence editor
                        if (string.IsNullOrEmpty(RecurrenceEditorViewModel.RRULE))
                        {
                            // An empty RRULE means the recurrence dialog was never completed, so
                            // the user is asked before a blank rule reaches the editor.
                            BECEDialogResult result = await CommonBase.DialogManager.Show("Recurrence editor not used", "You've selected the editor for recurrence but did not select *how* to edit the recurrence. Do you want to open the recurrence editor?", BECEDialogButtons.YesNo);
                            if (result == BECEDialogResult.Yes)
                            {
                                // The edit is abandoned even after the dialog closes, so the user
                                // has to press apply again with the new rule; answering No
                                // continues with the empty rule.
                                await OpenRecurrenceEditor();
                                return; // return regardless of the open recurrences result
                            }
                            else
                            {
                                // Then this is no-op -- they didn't want to open and didn't want to edit
                            }
                        }
                    }
                }

                #endregion


                // The cursor scope wraps the whole background run, so the cursor change lasts
                // until editing and the final dialog are done.
                using (new CursorScoped(ParentViewModel.SetCursor, null))
                {
                    _ = await Dispatcher.UIThread.InvokeAsync(() => ParentViewModel.Progress = 0);
                    Stopwatch stopwatch = Stopwatch.StartNew();
                    // A fresh list discards the previous run's undo steps, so only the latest
                    // apply can be undone.
                    undoList = new List<EventEditResult>();
                    int numberOfEventsToEdit = ParentViewModel.FilteredEvents.Count;
                    // The loop reads this copy because GetEvents reloads FilteredEvents
                    // afterwards, and indexing the live collection could shift or change length
                    // mid-run.
                    List<Google.Apis.Calendar.v3.Data.Event> eventsToEditCopy = ParentViewModel.FilteredEvents.ToList(); // defensive
                    Logger.Log($"====== EDITING STARTED ({numberOfEventsToEdit}) ======", "ApplyChanges", isVerbose: true);
                    GoogleAnalytics.Event(TrackCategories.Editor, "Editing Events");
                    Logger.ResetErrors();
                    // Holds the ids of series already edited in this run, so with
                    // EditRecurringAsOneEvent on, each series is changed once however many of its
                    // instances are selected.
                    List<string> editedRecurringEvents = new();
                    await Task.Run(async () =>
                    {
                        for (int i = 0; i < numberOfEventsToEdit; i++)
                        {
                            Stopwatch eventStopwatch = Stopwatch.StartNew();
                            
                            Google.Apis.Calendar.v3.Data.Event currentEvent = eventsToEditCopy[i];
                            Logger.Log($"Editing event: \"{currentEvent.Summary}\" (Id: {currentEvent.Id}, Start: {currentEvent.Start.Value()})", "ApplyEditor");

                            try
                            {
                                #region Get Original Recurring Event to Edit (if Applicable)
                                // if recurring event then get the original event to edit
                                if (!string.IsNullOrEmpty(currentEvent.RecurringEventId))
                                {
                                    // With this setting on, the instance is swapped for its series
                                    // master. For example, if three instances of series S are
                                    // selected, the first fetches S and edits it, and the next two
                                    // are skipped by the check below.
                                    if (Settings.Instance.EditRecurringAsOneEvent)
                                    {
                                        if (editedRecurringEvents.Contains(currentEvent.RecurringEventId))
                                        {
                                            Logger.Log($"Event is instance of a series that has already been edited. Skipping this instance...", "ApplyEditor");
                                            // The last index reports 100 and the others i*100/n,
                                            // for example 25 at i=1 of 4; the finally block also
                                            // runs on this continue and reports the same value
                                            // again.
                                            UpdateProgress(i == numberOfEventsToEdit - 1 ? 100 : i * 100 / numberOfEventsToEdit);
                                            continue;
                                        }

                                        Logger.Log("Event is instance of a series. Getting the original recurring event instead...", "ApplyEditor");
                                        try
                                        {
                                            // The series id is recorded only after a successful
                                            // fetch, so a failed fetch does not mark the series as
                                            // edited.
                                            currentEvent = GCalAPIHelper.Instance.GetEvent(currentEvent.RecurringEventId, ParentViewModel.SelectedCalendar.Id);
                                            editedRecurringEvents.Add(currentEvent.Id);
                                            Logger.Log("Recurring series Id: " + currentEvent.Id, "ApplyEditor", isVerbose: true);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A not-found error wrapped as the inner exception
                                            // falls back to editing the instance itself, and the
                                            // series id stays unrecorded, so later instances try
                                            // the fetch again. Any other failure is rethrown to
                                            // the outer handlers.
                                            if (ex.InnerException is GoogleApiException gcalEx && gcalEx.HttpStatusCode == HttpStatusCode.NotFound)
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
                                        // Clearing RecurringEventId and OriginalStartTime on the
                                        // local copy is what the recurring dialog describes as
                                        // breaking the instance off from its series before it is
                                        // saved.
                                        Logger.Log("Event is instance of a series. Breaking into separate event according to the user's settings", "ApplyEditor");
                                        currentEvent.RecurringEventId = "";
                                        currentEvent.OriginalStartTime = null;
                                    }
                                }
                                #endregion

                                ApplyEditsToEvent(currentEvent, eventStopwatch);
                            }
                            catch (GoogleApiException ex)
                            {
                                // A 412 means the event's ETag changed on the server since it was
                                // loaded, so the event is fetched again and edited once more. A
                                // second failure is logged and the loop moves on.
                                if (ex.HttpStatusCode == HttpStatusCode.PreconditionFailed) // A Precondition Failed because the event ETag has changed
                                {
                                    // Try again with a freshly fetched copy of the event
                                    try
                                    {
                                        Google.Apis.Calendar.v3.Data.Event currentEventRefetch = GCalAPIHelper.Instance.GetEvent(currentEvent, ParentViewModel.SelectedCalendar.Id);
                                        // An unstarted Stopwatch is passed, so the retry's elapsed
                                        // time in the log reads zero.
                                        ApplyEditsToEvent(currentEventRefetch, new Stopwatch());
                                    }
                                    catch (Exception retryEx)
                                    {
                                        // Retry failed; note this
                                        Logger.LogError($"Unable to edit event {currentEvent.Id} as it has been changed outside of Bulk Edit Calendar Events. Please click \"Get Events for Selected Calendar\" on the Search tab and try again", "ApplyEditor");
                                        // This LogError call gets no exception argument, so the
                                        // retry exception is added to Errors separately for the
                                        // report.
                                        Logger.Errors.Add(retryEx);
                                        Logger.TroublesomeEvents.Add(currentEvent);
                                    }
                                }
                                else // Log the error as-is
                                {
                                    // Any other API status is logged with its exception, and the
                                    // event is kept in TroublesomeEvents for the report.
                                    Logger.LogError("Unable to edit event " + currentEvent.Id + " ({0}). Please try again or contact the developer if you continue to experience this error", ex, "ApplyEditor");
                                    Logger.TroublesomeEvents.Add(currentEvent);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Non-API failures, such as a helper throwing or the rethrown
                                // recurring fetch error, end up here and do not stop the loop.
                                Logger.LogError("Unable to edit event " + currentEvent.Id + " ({0}). Please try again or contact the developer if you continue to experience this error", ex, "ApplyEditor");
                                Logger.TroublesomeEvents.Add(currentEvent);
                            }
                            finally
                            {
                                // Runs for every index, whether it succeeded, failed or was
                                // skipped, so the bar ends at 100 on the last event.
                                UpdateProgress(i == numberOfEventsToEdit - 1 ? 100 : i * 100 / numberOfEventsToEdit);
                            }
                        }

                        // Save/clear Editor changes
                        SaveModal();
                        // SaveModal runs after every loop, whether or not the settings are then
                        // cleared; ResetFields may restore rather than clear, depending on
                        // RememberSettings.
                        if (Settings.Instance.ClearEditorAfterEditing)
                        {
                            ResetFields();
                        }

                        // Update event list after edit
                        await Common.InvokeOnUIThreadAsync(() => ParentViewModel.SearchTabVM.GetEvents());

                        // Undo is enabled only when some recorded entry has at least one
                        // instruction; entries from a read-only copy with nothing recorded do not
                        // count.
                        if (undoList.Any() && undoList.Any(p => p.UndoInstructions.Any()))
                        {
                            IsUndoButtonEnabled = true;
                        }

                        // Total time runs from before the loop to here, including the search
                        // reload.
                        Logger.Log($"Done editing events. Total elapsed time: {stopwatch.Elapsed}{(Logger.ErrorCount > 0 ? $" (errors encountered: {Logger.ErrorCount})" : "")}", "ApplyEditor");
                        Logger.UpdateLogLocations();

                        // Notify that we're done
                        if (Logger.ErrorCount > 0 || Logger.WarningCount > 0)
                        {
                            // The message is assembled from whichever counts are non-zero: 2
                            // warnings and 0 errors gives "(with 2 warnings. See Log for
                            // details)", and both give "(with 2 warnings and 3 errors. ...)". The
                            // title says errors even when there are only warnings.
                            ShowDialogArgs dialogArgs = new()
                            {
                                Title = "Some errors encountered",
                                Message = "Done editing events (with " + (Logger.WarningCount > 0 ? $"{Logger.WarningCount} warnings" : "") + ((Logger.WarningCount > 0 && Logger.ErrorCount > 0) ? " and" : "") + ((Logger.ErrorCount > 0) ? $" {Logger.ErrorCount} errors" : "") + ". See Log for details)",
                                Button1Text = "OK",
                                Button1Result = BECEDialogResult.OK
                            };
                            // The report button appears only when there were errors; warnings
                            // alone get a single OK button.
                            if (Logger.ErrorCount > 0)
                            {
                                dialogArgs.Button2Text = "Send to Developer";
                                dialogArgs.Button2Result = BECEDialogResult.SendEmail;
                            }

                            BECEDialogResult res = await CommonBase.DialogManager.Show(dialogArgs);
                            if (res == BECEDialogResult.SendEmail)
                            {
                                CommonBase.OpenSubmitReportDialog?.Invoke(BugOrFeature.Bug, "", "", null);
                            }
                        }
                        else
                        {
                            _ = await CommonBase.DialogManager.Show("Done editing events");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Stores the current editor state through ModalEditorHelper; ApplyChanges calls it after
        /// every run, before any reset.
        /// </summary>
        public void SaveModal()
        {
            ModalEditorHelper.SaveModal(this);
        }

        /// <summary>
        /// RememberSettings is refreshed from the saved ModalEditor settings first, so it also
        /// governs later ResetFields calls; the saved state is restored only when it is on.
        /// </summary>
        public void RestoreModal()
        {
            ModalEditor modal = Settings.Instance.ModalEditor;
            RememberSettings = modal.UseModalEditor;
            if (RememberSettings)
            {
                ModalEditorHelper.RestoreModal(this);
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Explains what editing recurring events will do under the current EditRecurringAsOneEvent
        /// setting and returns the button pressed. Ticking the don't-show-again box turns off
        /// ShowRecurringEventEditAlert, which ApplyChanges checks before calling this method.
        /// </summary>
        private async Task<BECEDialogResult> ShowRecurringDialog()
        {
            Logger.Log("Showing dialog for editing recurring events", "RecurringEventNotification", isVerbose: true);
            BECEDialogResult result = await CommonBase.DialogManager.Show(new ShowDialogArgs()
            {
                Title = "About to edit recurring events",
                Message = Settings.Instance.EditRecurringAsOneEvent
                    ? "One or more of the events you have selected for editing is a recurring event. The setting for \"Edit recurring events as a single event\" is turned on. This means that editing one instance of a recurring event will edit all of them. Do you want to continue or cancel?"
                    : "One or more of the events you have selected for editing is a recurring event. The setting for \"Edit recurring events as a single event\" is turned off. This means that the instances of the recurring event you have selected will be broken off into their own events and disconnected from the series. Do you want to continue or cancel?",
                Button1Text = "Continue",
                Button1Result = BECEDialogResult.Continue,
                Button2Text = "Cancel",
                Button2Result = BECEDialogResult.Cancel,
                IsDontShowAgainVisible = true, // do not set result
                DontShowAgainSet = val =>
                {
                    Logger.Log($"User set \"Don't show again\" to {val}", "RecurringEventNotification", isVerbose: true);
                    // The checkbox value is inverted because the setting says whether to show the
                    // alert, and the checkbox says whether to hide it.
                    Settings.Instance.ShowRecurringEventEditAlert = !val;
                }
            });

            return result;
        }

        /// <summary>
        /// Holds one entry per event handled by ApplyEditsToEvent in the latest run; it is replaced
        /// at the start of each ApplyChanges and after an undo.
        /// </summary>
        private List<EventEditResult> undoList = new();

        /// <summary>
        /// Enabled only by ApplyChanges when something undoable was recorded, and disabled again
        /// after an undo.
        /// </summary>
        private bool isUndoButtonEnabled = false;
        public bool IsUndoButtonEnabled
        {
            get => isUndoButtonEnabled;
            set
            {
                isUndoButtonEnabled = value;
                FirePropertyChanged(nameof(IsUndoButtonEnabled));
            }
        }

        /// <summary>
        /// Edits one event in place through the helper calls, saves it unless copy/move asks to
        /// skip the save, and records undo steps under the event's resulting id. A cancelled event
        /// only produces a warning and is still edited. Helper results may be null, and a null
        /// result simply adds no steps.
        /// </summary>
        private void ApplyEditsToEvent(Google.Apis.Calendar.v3.Data.Event currentEvent, Stopwatch eventStopwatch)
        {
            if (currentEvent.Status == "cancelled")
            {
                Logger.LogWarning($"Event {currentEvent.Id} is cancelled (likely: deleted). Events may not be reflected.", "ApplyEditsToEvent", true);
            }

            List<UndoInstructions> undoInstructions = new();
            bool skipUpdate;
            if (AccessRole.IsReader()) // then they can only copy/move
            {
                // The event is passed by ref because copy/move may replace it, and the id recorded
                // below is then the resulting event's id, which is the one undo fetches later.
                EventEditResult copyMoveRes = eventEditorHelper.CopyOrMove(ref currentEvent);
                // The save is skipped only when copy/move returns a result that asks for it; a
                // null result leaves skipUpdate false.
                skipUpdate = copyMoveRes is not null && copyMoveRes.SkipUpdate;
                if (copyMoveRes?.UndoInstructions != null) undoInstructions.AddRange(copyMoveRes.UndoInstructions);
            }
            else // You can edit everything
            {
                // Delete short-circuits: no other editor runs and no save is made. Its entry goes
                // into the undo list as returned, without the reversal used below.
                if( UseDeleteEditor)
                {
                    EventEditResult deleteRes = EventFunctions.DeleteEvent(currentEvent, ParentViewModel.SelectedCalendar);
                    if (deleteRes?.UndoInstructions != null) undoInstructions.AddRange(deleteRes.UndoInstructions);
                    undoList.Add(new EventEditResult()
                    {
                        ResultEventId = currentEvent.Id,
                        UndoInstructions = undoInstructions
                    });
                    Logger.Log($"Changes published to event {currentEvent.Id} (time elapsed: {eventStopwatch.Elapsed})", "ApplyEditor");
                    return;
                }

                // Every helper is called here without checking the Use*Editor flags, and they run
                // in this fixed order: recurrence, visibility, availability, duration, timezones,
                // guests, reminders, color, title, location, description, conferencing, then
                // copy/move last, so copy/move sees all the other changes.
                EventEditResult recurrenceRes = eventEditorHelper.EditRecurrence(ref currentEvent);
                if (recurrenceRes?.UndoInstructions != null) undoInstructions.AddRange(recurrenceRes.UndoInstructions);

                EventEditResult visibilityRes = eventEditorHelper.EditVisibility(ref currentEvent);
                if (visibilityRes?.UndoInstructions != null) undoInstructions.AddRange(visibilityRes.UndoInstructions);

                EventEditResult availabilityRes = eventEditorHelper.EditAvailability(ref currentEvent);
                if (availabilityRes?.UndoInstructions != null) undoInstructions.AddRange(availabilityRes.UndoInstructions);

                EventEditResult durationRes = eventEditorHelper.EditDuration(ref currentEvent);
                if (durationRes?.UndoInstructions != null) undoInstructions.AddRange(durationRes.UndoInstructions);

                EventEditResult timezoneRes = eventEditorHelper.EditTimezones(ref currentEvent);
                if (timezoneRes?.UndoInstructions != null) undoInstructions.AddRange(timezoneRes.UndoInstructions);

                EventEditResult guestRes = eventEditorHelper.EditGuests(ref currentEvent);
                if (guestRes?.UndoInstructions != null) undoInstructions.AddRange(guestRes.UndoInstructions);

                EventEditResult reminderRes = eventEditorHelper.EditReminders(ref currentEvent);
                if (reminderRes?.UndoInstructions != null) undoInstructions.AddRange(reminderRes.UndoInstructions);

                EventEditResult colorRes = eventEditorHelper.EditColor(ref currentEvent);
                if (colorRes?.UndoInstructions != null) undoInstructions.AddRange(colorRes.UndoInstructions);

                EventEditResult titleRes = eventEditorHelper.EditTitle(ref currentEvent);
                if (titleRes?.UndoInstructions != null) undoInstructions.AddRange(titleRes.UndoInstructions);

                EventEditResult locationRes = eventEditorHelper.EditLocation(ref currentEvent);
                if (locationRes?.UndoInstructions != null) undoInstructions.AddRange(locationRes.UndoInstructions);

                EventEditResult descriptionRes = eventEditorHelper.EditDescription(ref currentEvent);
                if (descriptionRes?.UndoInstructions != null) undoInstructions.AddRange(descriptionRes.UndoInstructions);

                EventEditResult conferencingRes = eventEditorHelper.EditConferencing(ref currentEvent);
                if (conferencingRes?.UndoInstructions != null) undoInstructions.AddRange(conferencingRes.UndoInstructions);

                // Copy/move runs last, so the event it copies or moves already carries every other
                // edit.
                EventEditResult copyMoveRes = eventEditorHelper.CopyOrMove(ref currentEvent);
                skipUpdate = copyMoveRes is not null && copyMoveRes.SkipUpdate;
                if (copyMoveRes?.UndoInstructions != null) undoInstructions.AddRange(copyMoveRes.UndoInstructions);
            }

            // Apply changes to GCal Event, unless directed not to.
            if (!skipUpdate)
            {
                Logger.Log("Updating event " + currentEvent.Id, "ApplyEditor");
                // The save honours the user's notification setting, whereas undo saves without
                // notifications.
                _ = GCalAPIHelper.Instance.UpdateEvent(currentEvent, ParentViewModel.SelectedCalendar.Id, Settings.Instance.SendNotifications);
                Logger.Log("Done updating event " + currentEvent.Id, "ApplyEditor");
            }

            // Reversing puts the last edit first; for example [recurrence, title, copy/move]
            // becomes [copy/move, title, recurrence], which is the order UndoLastEdit applies.
            undoInstructions.Reverse(); // reverse the order of the edits for proper undoing
            // An entry is added even when the instruction list is empty; UndoLastEdit skips such
            // entries.
            undoList.Add(new EventEditResult()
            {
                ResultEventId = currentEvent.Id,
                UndoInstructions = undoInstructions
            });
            Logger.Log($"Changes published to event {currentEvent.Id} (time elapsed: {eventStopwatch.Elapsed})", "ApplyEditor");
        }

        /// <summary>
        /// Maps an append/replace mode to hint text, using the key only for ReplaceAll; for example
        /// (ReplaceAll, "location") gives "New location text".
        /// </summary>
        private string GetWatermark(AppendReplace appendReplace, string key)
        {
            return appendReplace switch
            {
                AppendReplace.ReplaceAll => $"New {key} text",
                AppendReplace.AppendTo => "Text to append",
                AppendReplace.ReplacePattern => "Replacement text",
                _ => "",
            };
        }

        /// <summary>
        /// Posts the progress value to the UI thread without awaiting it, so the background loop
        /// keeps going while the UI catches up.
        /// </summary>
        private void UpdateProgress(int val) => Dispatcher.UIThread.InvokeAsync(() => ParentViewModel.Progress = val);
        #endregion

        #region Copy/Move Properties
        // Access Role
        private CalendarAccessRole accessRole = CalendarAccessRole.None; // undetermined initially...
        /// <summary>
        /// Starts as None until a calendar's role is assigned; ApplyChanges and ApplyEditsToEvent
        /// both branch on IsReader.
        /// </summary>
        public CalendarAccessRole AccessRole
        {
            get => accessRole;
            set
            {
                accessRole = value;
                // For a reader role the copy/move options are forced to Copy by calendar before
                // the change is raised; switching back to a writable role leaves these forced
                // values in place.
                if (accessRole.IsReader())
                {
                    CopyMove = CopyMove.Copy; // If the user only has read access, only copy will work...
                    CopyMoveMethod = CopyMoveMethod.Calendar;
                }
                FirePropertyChanged(nameof(AccessRole));
            }
        }
        #endregion
    }
}
