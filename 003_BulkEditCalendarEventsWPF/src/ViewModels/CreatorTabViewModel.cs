/*
 * Backs an event-creation tab whose bound fields hold title, location, description, duration, an
 * all-day flag, a timezone and a list of occurrence dates. Dates are gathered in three ways: one
 * at a time, from a model-week dialog reached through a delegate, or from a rule phrase expanded
 * by CreatorRuleHelper. CreateEvents then gives a copy of that list and the field values to
 * EventCreatorHelper on a background thread, and progress comes back through callbacks run on the
 * UI thread. The fields can also be copied from the parent's first filtered event, reset to
 * defaults, or saved to and restored from the shared ModalCreator settings object.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Platform;
using Avalonia.Threading;
using Base;
using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{   
    public class CreatorTabViewModel : TabViewModel
    {
        private bool isCreatorTabEnabled = true;
        public bool IsCreatorTabEnabled
        {
            get => isCreatorTabEnabled;
            set
            {
                isCreatorTabEnabled = value;
                FirePropertyChanged("IsCreatorTabEnabled");
            }
        }

        private string eventTitle = "";
        public string EventTitle
        {
            get => eventTitle;
            set
            {
                eventTitle = value;
                FirePropertyChanged("EventTitle");
            }
        }

        private string eventLocation = "";
        public string EventLocation
        {
            get => eventLocation;
            set
            {
                eventLocation = value;
                FirePropertyChanged("EventLocation");
            }
        }

        private string eventDescription = "";
        public string EventDescription
        {
            get => eventDescription;
            set
            {
                eventDescription = value;
                FirePropertyChanged("EventDescription");
            }
        }

        private int eventDuration = 60;
        public int EventDuration
        {
            get => eventDuration;
            set
            {
                eventDuration = value;
                FirePropertyChanged("EventDuration");
            }
        }

        private bool isAllDayEvent = false;
        public bool IsAllDayEvent
        {
            get => isAllDayEvent;
            set
            {
                isAllDayEvent = value;
                FirePropertyChanged("IsAllDayEvent");
            }
        }

        /// <summary>
        /// Built on first read from Timezone.PopulateTimezones, and that first read also sets
        /// SelectedTimezone to the first entry, replacing any earlier choice. ResetCreator and
        /// RestoreModal read AvailableTimezones[0], so they can trigger this population.
        /// </summary>
        private ObservableCollection<Timezone> availableTimezones;
        public ObservableCollection<Timezone> AvailableTimezones
        {
            get
            {
                if (availableTimezones == null)
                {
                    availableTimezones = new ObservableCollection<Timezone>(Timezone.PopulateTimezones());
                    SelectedTimezone = availableTimezones[0];
                }

                return availableTimezones;
            }
        }

        private Timezone selectedTimezone;
        public Timezone SelectedTimezone
        {
            get => selectedTimezone;
            set
            {
                selectedTimezone = value;
                FirePropertyChanged("SelectedTimezone");
            }
        }

        /// <summary>
        /// Created once and never replaced, so bindings keep the same instance; ResetCreator
        /// empties it with Clear rather than swapping it.
        /// </summary>
        private ObservableCollection<Occurrence> eventDates;
        public ObservableCollection<Occurrence> EventDates
        {
            get
            {
                if (eventDates == null)
                {
                    eventDates = new ObservableCollection<Occurrence>();
                }

                return eventDates;
            }
        }

        /// <summary>
        /// Holds the rows selected in the date list; RemoveSelectedDates removes these from
        /// EventDates.
        /// </summary>
        private ObservableCollection<Occurrence> selectedEventDates = new ObservableCollection<Occurrence>();
        public ObservableCollection<Occurrence> SelectedEventDates
        {
            get => selectedEventDates;
            set
            {
                selectedEventDates = value;
                FirePropertyChanged("SelectedEventDates");
            }
        }

        /// <summary>
        /// Used both as the date AddSingleDate appends and as the start date for ExecuteRule.
        /// </summary>
        private DateTime singleEventDate = DateTime.Now;
        public DateTime SingleEventDate
        {
            get => singleEventDate;
            set
            {
                singleEventDate = value;
                FirePropertyChanged("SingleEventDate");
            }
        }

        private string rule;
        public string Rule
        {
            get => rule;
            set
            {
                rule = value;
                FirePropertyChanged("Rule");
            }
        }

        private int ruleQuantity = 1;
        public int RuleQuantity
        {
            get => ruleQuantity;
            set
            {
                ruleQuantity = value;
                FirePropertyChanged("RuleQuantity");
            }
        }

        /// <summary>
        /// Set from outside this class; OpenModelWeek appends the returned occurrences only when
        /// the result is OK.
        /// </summary>
        public Func<Task<(BECEDialogResult result, List<Occurrence> weekOccurences)>> OpenModelWeekDialog { get; set; }

        /// <summary>
        /// Both helpers are reused across calls, so the progress callbacks attached in CreateEvents
        /// stay attached.
        /// </summary>
        private CreatorRuleHelper ruleHelper = new CreatorRuleHelper();
        private EventCreatorHelper eventCreatorHelper = new EventCreatorHelper();

        public async Task ShowVariableOptions()
        {
            string message = "In the Title, Location, & Description boxes you can use the following variables:\n\n    · {i} : instance, 1 for the 1st event, 2 for the 2nd, etc";
            await CommonBase.DialogManager.Show(message);
        }

        public void ImportEventParameters()
        {
            // Only the first filtered event is used, even if several are listed.
            if (!ParentViewModel.FilteredEvents.Any())
            {
                CommonBase.DialogManager.Show("Please select an event from the list");
            }
            else
            {
                Event importedEvent = ParentViewModel.FilteredEvents.First();

                string message = "Copying the following properties from: " + importedEvent.Summary + "\n";

                message += "\nTitle: " + importedEvent.Summary;
                // Title, location and description are copied even when null; CreateEvents later
                // turns null into an empty string.
                EventTitle = importedEvent.Summary;

                message += "\nLocation: " + importedEvent.Location;
                EventLocation = importedEvent.Location;

                message += "\nDescription: " + importedEvent.Description;
                EventDescription = importedEvent.Description;

                if (importedEvent.IsAllDay())
                {
                    message += "\nDuration: All-day";
                    IsAllDayEvent = true;
                }
                else
                {
                    message += string.Format("\nDuration: {0} min", importedEvent.Duration().TotalMinutes);
                    // The cast truncates fractional minutes, so a duration of 90.5 minutes becomes
                    // 90.
                    EventDuration = (int)importedEvent.Duration().TotalMinutes;
                    // In the all-day branch EventDuration keeps its current value.
                    IsAllDayEvent = false;
                }

                CommonBase.DialogManager.Show(message);
            }
        }

        public void AddSingleDate()
        {
            // The all-day flag is taken when the date is added, so each Occurrence records it and
            // the helpers get it from there.
            EventDates.Add(new Occurrence(SingleEventDate, IsAllDayEvent));
        }

        public async Task OpenModelWeek()
        {
            var result = await OpenModelWeekDialog?.Invoke();

            if (result.result == BECEDialogResult.OK)
            {
                // New dates are added after the existing ones, not in their place.
                EventDates.AddRange(result.weekOccurences);
            }
        }

        public void OpenRuleHelp()
        {
            string resourcePath = "avares://Bulk Edit Calendar Events_WPF/Resources/RuleHelp.pdf";
            // The PDF is an embedded asset, so it is written to a real file under the user
            // settings folder on each call before the shell can open it.
            string savePath = Path.Combine(CommonBase.UserSettings, "RuleHelp.pdf");

            using (Stream fileStream = AssetLoader.Open(new Uri(resourcePath)))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    fileStream.CopyTo(memoryStream);
                    FileUtils.WriteBytes(savePath, memoryStream.ToArray());
                }
            }

            // UseShellExecute lets the operating system open the file with its default PDF
            // handler.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(savePath) { UseShellExecute = true });
            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "CreateEvents_RuleHelp");
        }

        public void RemoveSelectedDates()
        {
            // Iterates a snapshot so that removing items cannot change the collection being looped
            // over.
            foreach (Occurrence date in SelectedEventDates.ToList())
            {
                EventDates.Remove(date);
            }
        }

        public void ExecuteRule()
        {
            // The screenshot and serialized state are taken before the rule runs, so they still
            // show the inputs if ProcessRule throws.
            CommonBase.CreatorScreenshot = ParentViewModel.TakeScreenshot();
            CommonBase.CreatorTabVM = Common.SerializeTabVM(this);

            Logger.Log("Creating dates based off rule...");
            Logger.Log("Rule Phrase: " + Rule);

            // The helper is reused, so all four inputs are set again on each run; the dates it
            // produces are added after those already listed.
            ruleHelper.RulePhrase = Rule;
            ruleHelper.RuleQuantity = RuleQuantity;
            ruleHelper.StartDate = SingleEventDate;
            ruleHelper.CreateAllDayEvents = IsAllDayEvent;
            EventDates.AddRange(ruleHelper.ProcessRule());

            GoogleAnalytics.Event(TrackCategories.ButtonClicked, "CreateEvents_ExecuteRule", Rule);
        }

        public async void CreateEvents()
        {
            // IsBusy is set true on entry and set false when this scope ends, including after the
            // awaited background work.
            using (ActionScoped isBusyScope = new ActionScoped(() => ParentViewModel.IsBusy = true, () => ParentViewModel.IsBusy = false))
            {
                CommonBase.CreatorScreenshot = ParentViewModel.TakeScreenshot();

                //To allow Events Creator to call a method back in this tab to reset the progress bar
                if (eventCreatorHelper.ResetProgressBar == null)
                {
                    eventCreatorHelper.ResetProgressBar += (int val) =>
                    {
                        // The value passed in is ignored; progress always resets to 0.
                        Dispatcher.UIThread.InvokeAsync(() => ParentViewModel.Progress = 0);
                    };
                }

                if (eventCreatorHelper.IncrementProgressBar == null)
                {
                    //To allow Events Creator to call a method back in this tab to increment the progress bar
                    eventCreatorHelper.IncrementProgressBar += (int val) =>
                    {
                        Dispatcher.UIThread.InvokeAsync(() => ParentViewModel.Progress = val);
                    };
                }

                //Set some default values
                eventCreatorHelper.SelectedCalendar = ParentViewModel.SelectedCalendar;
                // Null fields become empty strings before being given to the helper.
                eventCreatorHelper.EventTitle = EventTitle ?? "";
                eventCreatorHelper.EventLocation = EventLocation ?? "";
                eventCreatorHelper.EventDescription = EventDescription ?? "";
                eventCreatorHelper.EventDuration = EventDuration;
                // IsAllDayEvent is not passed here; the flag travels on each Occurrence.
                eventCreatorHelper.EventTimezone = SelectedTimezone;

                using (CursorScoped cursorScope = new CursorScoped(ParentViewModel.SetCursor, null))
                {
                    // The worker gets a plain list copy rather than the ObservableCollection bound
                    // to the UI, so later edits on screen do not affect it.
                    List<Occurrence> dates = EventDates.ToList();
                    await Task.Run(() => eventCreatorHelper.CreateEvents(dates));
                }
            }
        }

        /// <summary>
        /// SingleEventDate is left unchanged, and the timezone changes only for the Local and
        /// Calendar sources; with any other source it keeps its current value.
        /// </summary>
        public void ResetCreator()
        {
            EventTitle = "";
            EventLocation = "";
            EventDescription = "";

            EventDuration = 60;
            IsAllDayEvent = false;
            EventDates.Clear();

            Rule = "";
            RuleQuantity = 1;

            if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Local)
            {
                SelectedTimezone = Timezone.Local;
            }
            else if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar)
            {
                if (ParentViewModel.SelectedCalendar != null)
                {
                    // Takes the timezone from the id string on the selected calendar; with no
                    // calendar selected it falls back to the first available entry.
                    SelectedTimezone = Timezone.FromId(ParentViewModel.SelectedCalendar.TimeZone);
                }
                else
                {
                    SelectedTimezone = AvailableTimezones[0];
                }
            }
        }

        /// <summary>
        /// Writes into the shared ModalCreator instance held by Settings.Instance; a null timezone
        /// is stored as "Default". Event dates are not saved.
        /// </summary>
        public void SaveModal()
        {
            ModalCreator savedModal = Settings.Instance.ModalCreator;
            savedModal.UseModalCreator = RememberSettings;
            savedModal.EventTitle = EventTitle;
            savedModal.EventLocation = EventLocation;
            savedModal.EventDescription = EventDescription;
            savedModal.EventDuration = EventDuration;
            savedModal.IsAllDayEventCheckbox = IsAllDayEvent;
            savedModal.SelectedTimezone = SelectedTimezone?.Id ?? "Default";
            savedModal.SingleEventDate = SingleEventDate;
            savedModal.Rule = Rule;
            savedModal.RuleQuantity = RuleQuantity;
        }

        /// <summary>
        /// Reverses SaveModal: the checkbox state is always restored, but the field values only
        /// when it is set. "Default" maps back to the first available timezone.
        /// </summary>
        public void RestoreModal()
        {
            ModalCreator savedModal = Settings.Instance.ModalCreator;
            RememberSettings = savedModal.UseModalCreator; //Maintain state of checkbox

            if (RememberSettings)
            {
                EventTitle = savedModal.EventTitle;
                EventLocation = savedModal.EventLocation;
                EventDescription = savedModal.EventDescription;
                EventDuration = savedModal.EventDuration;
                IsAllDayEvent = savedModal.IsAllDayEventCheckbox;
                SelectedTimezone = savedModal.SelectedTimezone == "Default" ? AvailableTimezones[0] : Timezone.FromId(savedModal.SelectedTimezone);
                SingleEventDate = savedModal.SingleEventDate;
                Rule = savedModal.Rule;
                RuleQuantity = savedModal.RuleQuantity;
            }
        }
    }
}
