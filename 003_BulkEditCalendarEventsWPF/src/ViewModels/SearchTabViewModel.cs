/*
 * Holds the search tab's inputs. Each criterion (text query, start date, end date, result limit)
 * has a checkbox that decides whether it is sent. GetEvents marks the parent busy, records a
 * screenshot and a serialized copy of this tab in CommonBase, and clears the parent's event lists.
 * It then lists events for the selected calendar through GCalAPIHelper and refills those lists.
 * Finally it copies the inputs into the ModalSearch settings with SaveModal. RestoreModal reads
 * them back only when RememberSettings was stored as on.
 */
using Base;
using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class SearchTabViewModel : TabViewModel
    {
        #region Fields

        /// <summary>
        /// Defaults: the query and the result limit are on and set to 50, while both date filters
        /// are off but preset to today.
        /// </summary>
        private bool useSearchQuery = true;

        private string searchQuery;

        private bool useStartDateSearch;
        private DateTime? startDateSearch = DateTime.Today;

        private bool useEndDateSearch;
        private DateTime? endDateSearch = DateTime.Today;

        private bool useMaxSearchResults = true;
        private int maxSearchResults = 50;

        private bool isGetEventsButtonEnabled = false;

        #endregion

        #region Properties

        #region Properties: Inputs

        public bool UseSearchQuery
        {
            get { return useSearchQuery; }
            set
            {
                useSearchQuery = value;
                FirePropertyChanged(nameof(UseSearchQuery));
            }
        }


        public string SearchQuery
        {
            get { return searchQuery; }
            set
            {
                searchQuery = value;
                FirePropertyChanged(nameof(SearchQuery));
            }
        }

        public bool UseStartDateSearch
        {
            get { return useStartDateSearch; }
            set
            {
                useStartDateSearch = value;
                FirePropertyChanged(nameof(UseStartDateSearch));
            }
        }

        public DateTime? StartDateSearch
        {
            get { return startDateSearch; }
            set
            {
                startDateSearch = value;
                FirePropertyChanged(nameof(StartDateSearch));
            }
        }

        /// <summary>
        /// A new collection on each read. Its strings are the ones InterpretStringAsDateTime
        /// recognizes.
        /// </summary>
        public ObservableCollection<string> SplitButtonOptions
        {
            get { return new ObservableCollection<string>(new[] { "Today", "Yesterday", "Tomorrow" }); }
        }

        public bool UseEndDateSearch
        {
            get { return useEndDateSearch; }
            set
            {
                useEndDateSearch = value;
                FirePropertyChanged(nameof(UseEndDateSearch));
            }
        }

        public DateTime? EndDateSearch
        {
            get { return endDateSearch; }
            set
            {
                endDateSearch = value;
                FirePropertyChanged(nameof(EndDateSearch));
            }
        }

        public bool UseMaxSearchResults
        {
            get { return useMaxSearchResults; }
            set
            {
                useMaxSearchResults = value;
                FirePropertyChanged(nameof(UseMaxSearchResults));
            }
        }

        public int MaxSearchResults
        {
            get { return maxSearchResults; }
            set
            {
                maxSearchResults = value;
                FirePropertyChanged(nameof(MaxSearchResults));
            }
        }

        public bool IsGetEventsButtonEnabled
        {
            get { return isGetEventsButtonEnabled; }
            set
            {
                isGetEventsButtonEnabled = value;
                FirePropertyChanged(nameof(IsGetEventsButtonEnabled));
            }
        }

        #endregion

        #endregion

        public void SetStartDate(string selection)
        {
            StartDateSearch = InterpretStringAsDateTime(selection);
        }

        public void SetEndDate(string selection)
        {
            EndDateSearch = InterpretStringAsDateTime(selection);
        }

        /// <summary>
        /// The using blocks set IsBusy and the cursor on entry and reset them on dispose, even if
        /// an exception escapes. The first screenshot and serialization are taken before the lists
        /// are cleared, so they record the state that existed before this search.
        /// </summary>
        public async Task GetEvents(bool showWarningIfNoEvents = true)
        {
            using (ActionScoped isBusyScope = new ActionScoped(() => ParentViewModel.IsBusy = true, () => ParentViewModel.IsBusy = false))
            {
                CommonBase.SearchScreenshot = (IScreenshot)ParentViewModel.TakeScreenshot();
                CommonBase.SearchTabVM = Common.SerializeTabVM(this);

                ParentViewModel.FoundEvents.Clear();
                ParentViewModel.FilteredEvents.Clear();
                ParentViewModel.EventCheckItems.Clear();

                using (CursorScoped isLoadingScope = new CursorScoped(ParentViewModel.SetCursor, null))
                {
                    Logger.Log("Retrieving events...", nameof(GetEvents), false);

                    // Both dates are read even when their filter is off, so StartDateSearch and
                    // EndDateSearch must be non-null here.
                    DateTime? startDate = StartDateSearch.Value.Date;
                    // Stretches the end to 23:59:59 so the whole last day is included. For
                    // example, a picked end at 10:00 becomes 00:00 plus 23:59:59 of that day.
                    DateTime? endDate = EndDateSearch.Value.Date + new TimeSpan(23, 59, 59);

                    // After an authorization failure, events stays empty and the rest still runs.
                    Events events = new Events { Items = new List<Event>() };

                    try
                    {
                        // Each unchecked criterion is passed as null; with the limit off, 250 is
                        // requested.
                        events = GCalAPIHelper.Instance.DoWithAuthCheck(() => GCalAPIHelper.Instance.ListEvents(
                            ParentViewModel.SelectedCalendar.Id,
                            UseStartDateSearch ? startDate : null,
                            UseEndDateSearch ? endDate : null,
                            UseSearchQuery ? SearchQuery : null,
                            UseMaxSearchResults ? MaxSearchResults : 250
                        ));
                    }
                    catch (AuthorizationFailedException authFailed)
                    {
                        // Only authorization failures are caught here. Any other exception leaves
                        // GetEvents with the lists cleared.
                        await ExceptionHandling.DumpAuthFailedException(authFailed);
                    }

                    // New collections replace the cleared ones, so bindings see a reference
                    // change. FilteredEvents restarts empty for every search.
                    ParentViewModel.EventCheckItems = new ObservableCollection<CheckEvent>(events.Items.Select(e => ParentViewModel.CreateCheckEvent(e)));
                    ParentViewModel.FoundEvents = events.Items.ToList();
                    ParentViewModel.FilteredEvents = new List<Event>();

                    Logger.Log($"Number of events found: {ParentViewModel.FoundEvents.Count}", nameof(GetEvents), false);

                    // Passing false lets a caller rerun the search without a dialog when nothing
                    // is found.
                    if (!ParentViewModel.FoundEvents.Any() && showWarningIfNoEvents)
                    {
                        Logger.Log("No resulting events for the given search criteria", nameof(GetEvents), false);
                        await CommonBase.DialogManager.Show("No resulting events for the given search criteria");
                    }

                    // The label is refreshed by hand because the lists were replaced directly,
                    // without going through a notifying setter.
                    ParentViewModel.FirePropertyChanged(nameof(ParentViewModel.SelectedEventsLabel));

                    // Taken again after the results load, replacing the earlier one.
                    CommonBase.SearchScreenshot = (IScreenshot)ParentViewModel.TakeScreenshot();
                }

                Logger.UpdateLogLocations();
                // Runs after every search, whatever RememberSettings says; it stores that flag so
                // RestoreModal can decide later.
                SaveModal();
            }
        }

        public void SaveModal()
        {
            ModalSearch modal = Settings.Instance.ModalSearch;

            modal.UseModalSearch = RememberSettings;

            modal.SearchCheckbox = UseSearchQuery;
            modal.SearchQuery = SearchQuery;

            modal.StartDateCheckbox = UseStartDateSearch;
            // Both dates are unwrapped with Value and must be non-null, just as in GetEvents.
            modal.StartDate = StartDateSearch.Value;

            modal.EndDateCheckbox = UseEndDateSearch;
            modal.EndDate = EndDateSearch.Value;

            modal.NumberOfResultsCheckbox = UseMaxSearchResults;
            modal.NumberOfResuls = MaxSearchResults;
        }

        /// <summary>
        /// When the stored flag is off, only RememberSettings is restored and the inputs keep their
        /// defaults.
        /// </summary>
        public void RestoreModal()
        {
            ModalSearch modal = Settings.Instance.ModalSearch;

            RememberSettings = modal.UseModalSearch;

            if (RememberSettings)
            {
                UseSearchQuery = modal.SearchCheckbox;
                SearchQuery = modal.SearchQuery;

                UseStartDateSearch = modal.StartDateCheckbox;
                StartDateSearch = modal.StartDate;
                
                UseEndDateSearch = modal.EndDateCheckbox;
                EndDateSearch = modal.EndDate;

                UseMaxSearchResults = modal.NumberOfResultsCheckbox;
                MaxSearchResults = modal.NumberOfResuls;
            }
        }

        /// <summary>
        /// Any string other than the three option names, including null, falls to the default and
        /// yields today.
        /// </summary>
        private DateTime InterpretStringAsDateTime(string input)
        {
            DateTime result = DateTime.Today;

            switch (input)
            {
                case "Today":
                    result = DateTime.Today;
                    break;

                case "Yesterday":
                    result = DateTime.Today.AddDays(-1);
                    break;

                case "Tomorrow":
                    result = DateTime.Today.AddDays(1);
                    break;

                default:
                    break;
            }

            return result;
        }
    }
}
