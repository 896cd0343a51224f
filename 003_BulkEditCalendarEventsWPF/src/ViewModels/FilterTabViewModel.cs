/*
 * Selects, among the parent view model's found events, those that pass every enabled filter on
 * title, location, description, duration, all-day, recurrence and time of day. FilterEvents stores
 * a screenshot and a serialized copy of this view model in CommonBase, clears the selection, and
 * checks each matching event's entry in EventCheckItems. It then takes a second screenshot and
 * calls SaveModal, which copies every filter field into Settings.Instance.ModalFilter.
 * RestoreModal copies them back only when the saved flag is on, and ResetFilter either restores
 * them or resets every field.
 */
using Avalonia;
using Base;
using Google.Apis.Calendar.v3.Data;
using System;
using System.ComponentModel;
using System.Linq;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
	public class FilterTabViewModel : TabViewModel
	{
		private bool useTitleFilter = false;
		public bool UseTitleFilter
		{
			get => useTitleFilter;
			set
			{
				useTitleFilter = value;
				FirePropertyChanged(nameof(UseTitleFilter));
			}
		}
		private string titleFilter;
		public string TitleFilter
		{
			get => titleFilter;
			set
			{
				titleFilter = value;
				FirePropertyChanged(nameof(TitleFilter));
			}
		}

		private bool useLocationFilter = false;
		public bool UseLocationFilter
		{
			get => useLocationFilter;
			set
			{
				useLocationFilter = value;
				FirePropertyChanged(nameof(UseLocationFilter));
			}
		}

		private string locationFilter;
		public string LocationFilter
		{
			get => locationFilter;
			set
			{
				locationFilter = value;
				FirePropertyChanged(nameof(LocationFilter));
			}
		}

		private bool useDescriptionFilter = false;
		public bool UseDescriptionFilter
		{
			get => useDescriptionFilter;
			set
			{
				useDescriptionFilter = value;
				FirePropertyChanged(nameof(UseDescriptionFilter));
			}
		}

		private string descriptionFilter;
		public string DescriptionFilter
		{
			get => descriptionFilter;
			set
			{
				descriptionFilter = value;
				FirePropertyChanged(nameof(DescriptionFilter));
			}
		}

		private bool isFilterCaseSensitive = false;
		public bool IsFilterCaseSensitive
		{
			get => isFilterCaseSensitive;
			set
			{
				isFilterCaseSensitive = value;
				FirePropertyChanged(nameof(IsFilterCaseSensitive));
			}
		}

		private bool useTimeRangeFilter = false;
		public bool UseTimeRangeFilter
		{
			get => useTimeRangeFilter;
			set
			{
				useTimeRangeFilter = value;
				FirePropertyChanged(nameof(UseTimeRangeFilter));
			}
		}

		private DateTime startTimeFilter = DateTime.Now;
		public DateTime StartTimeFilter
		{
			get => startTimeFilter;
			set
			{
				startTimeFilter = value;
				FirePropertyChanged(nameof(StartTimeFilter));
			}
		}

		private DateTime endTimeFilter = DateTime.Now;
		public DateTime EndTimeFilter
		{
			get => endTimeFilter;
			set
			{
				endTimeFilter = value;
				FirePropertyChanged(nameof(EndTimeFilter));
			}
		}

		private TimeRangeFilter timeRangeFilter = TimeRangeFilter.StartsWithin;
		public TimeRangeFilter TimeRangeFilter
		{
			get => timeRangeFilter;
			set
			{
				timeRangeFilter = value;
				FirePropertyChanged(nameof(TimeRangeFilter));
			}
		}

		private bool useDurationFilter = false;
		public bool UseDurationFilter
		{
			get => useDurationFilter;
			set
			{
				useDurationFilter = value;
				FirePropertyChanged(nameof(UseDurationFilter));
			}
		}

		private int durationMinutesFilter = 0;
		public int DurationMinutesFilter
		{
			get => durationMinutesFilter;
			set
			{
				durationMinutesFilter = value;
				FirePropertyChanged(nameof(DurationMinutesFilter));
			}
		}

		private bool allDayFilter = false;
		public bool AllDayFilter
		{
			get => allDayFilter;
			set
			{
				allDayFilter = value;
				FirePropertyChanged(nameof(AllDayFilter));
			}
		}

		private RecurrenceFilter recurrenceFilter;
		public RecurrenceFilter RecurrenceFilter
		{
			get => recurrenceFilter;
			set
			{
				recurrenceFilter = value;
				FirePropertyChanged(nameof(RecurrenceFilter));
			}
		}

		public void FilterEvents()
		{
			CommonBase.FilterScreenshot = ParentViewModel.TakeScreenshot();
			CommonBase.FilterTabVM = Common.SerializeTabVM(this);

			// The loop below only ever sets IsChecked to true, so clearing first leaves checked
			// only the events matching this pass.
			ParentViewModel.DeselectAllEvents();

			// A disabled text filter becomes null, and the IsNullOrEmpty checks further down then
			// skip it.
			string title = UseTitleFilter ? TitleFilter : null;
			string location = UseLocationFilter ? LocationFilter : null;
			string description = UseDescriptionFilter ? DescriptionFilter : null;
			var today = DateTime.Now;
			// Only TimeOfDay is compared later, so today's date is just a carrier and seconds are
			// dropped: a StartTimeFilter of 09:45:30 becomes 09:45:00.
			DateTime startTime = new DateTime(today.Year, today.Month, today.Day, StartTimeFilter.Hour, StartTimeFilter.Minute, 0);
			DateTime endTime = new DateTime(today.Year, today.Month, today.Day, EndTimeFilter.Hour, EndTimeFilter.Minute, 0);

			// Filter text and event text are both uppercased, so "Gym" and "GYM" compare the same
			// before reaching KeywordMatch.
			if (!IsFilterCaseSensitive)
			{
				title = title?.ToUpper();
				location = location?.ToUpper();
				description = description?.ToUpper();
			}

			foreach (var currentEvent in ParentViewModel.FoundEvents)
			{
				string eventTitle = currentEvent.Summary;
				string eventDescription = currentEvent.Description;
				string eventLocation = currentEvent.Location;
				if (!IsFilterCaseSensitive)
				{
					eventTitle = eventTitle?.ToUpper();
					eventLocation = eventLocation?.ToUpper();
					eventDescription = eventDescription?.ToUpper();
				}

				// Duration must equal the value exactly, in whole minutes, unless all-day events are
				// asked for. An event from 10:00 to 11:30 matches only 90. AllDayFilter is checked
				// only inside this block.
				if (UseDurationFilter)
				{
					// With AllDayFilter on, only all-day events pass and DurationMinutesFilter is
					// not consulted at all.
					if (AllDayFilter && !currentEvent.IsAllDay())
						continue;

					double minutes = currentEvent.Duration().TotalMinutes;
					// TotalMinutes is a double, so an event lasting 90.5 minutes does not match a
					// value of 90.
					if (!AllDayFilter && minutes != DurationMinutesFilter)
						continue;
				}

				// An event counts as recurring only when RecurringEventId is set.
				if (RecurrenceFilter == RecurrenceFilter.ShowRecurring && currentEvent.RecurringEventId == null) //Ignore non-recurring
					continue;
				if (RecurrenceFilter == RecurrenceFilter.ShowNonRecurring && currentEvent.RecurringEventId != null) //Ignore recurring
					continue;

				// A filter that is enabled but left empty is skipped, so it matches every event.
				if (!string.IsNullOrEmpty(title) && !CommonBase.KeywordMatch(eventTitle, title))
					continue;

				if (!string.IsNullOrEmpty(description) && !CommonBase.KeywordMatch(eventDescription, description))
					continue;

				if (!string.IsNullOrEmpty(location) && !CommonBase.KeywordMatch(eventLocation, location))
					continue;

				//Test Time Range Criteria
				if (UseTimeRangeFilter)
				{
					// All-day events are dropped whenever a time range is in use, whatever the
					// range method.
					if (currentEvent.IsAllDay()) //If using time range criteria then disregard all day events
						continue;

					DateTime eventStartTime = currentEvent.Start.Value();
					DateTime eventEndTime = currentEvent.End.Value();

					// Both bounds are inclusive: with 09:00 to 17:00, an event starting at 17:00
					// passes and one starting at 17:01 does not. A range that crosses midnight,
					// such as 22:00 to 02:00, matches no event.
					if (TimeRangeFilter == TimeRangeFilter.StartsWithin && (eventStartTime.TimeOfDay < startTime.TimeOfDay || eventStartTime.TimeOfDay > endTime.TimeOfDay))
						continue;
					if (TimeRangeFilter == TimeRangeFilter.EndsWithin && (eventEndTime.TimeOfDay < startTime.TimeOfDay || eventEndTime.TimeOfDay > endTime.TimeOfDay))
						continue;
					// Start and end must fall on the same date, so an event running from 23:00 to
					// 01:00 the next day is excluded even if both times lie in range.
					if (TimeRangeFilter == TimeRangeFilter.StartsAndEndsWithin &&
						(eventStartTime.Date != eventEndTime.Date || (eventStartTime.TimeOfDay < startTime.TimeOfDay || eventEndTime.TimeOfDay > endTime.TimeOfDay)))
						continue;
				}

				//Event matches all filter requirements!
				ParentViewModel.EventCheckItems.First(e => e.Event == currentEvent).IsChecked = true;
			}

			// The label is raised by hand, because setting IsChecked in the loop is not shown to
			// refresh it.
			ParentViewModel.FirePropertyChanged(nameof(ParentViewModel.SelectedEventsLabel));
			// The screenshot is taken again after the selection has been applied.
			CommonBase.FilterScreenshot = ParentViewModel.TakeScreenshot();
			SaveModal();
		}

		/// <summary>
		/// When RememberSettings is on, the saved values are reloaded instead of the defaults
		/// below.
		/// </summary>
		public void ResetFilter()
		{
			if (RememberSettings)
			{
				RestoreModal();
				return;
			}

			UseTitleFilter = false;
			TitleFilter = "";
			UseLocationFilter = false;
			LocationFilter = "";
			UseDescriptionFilter = false;
			DescriptionFilter = "";
			IsFilterCaseSensitive = false;
			UseTimeRangeFilter = false;
			StartTimeFilter = DateTime.Now;
			EndTimeFilter = DateTime.Now;
			TimeRangeFilter = TimeRangeFilter.StartsWithin;
			UseDurationFilter = false;
			DurationMinutesFilter = 0;
			AllDayFilter = false;
			RecurrenceFilter = RecurrenceFilter.ShowAll;
		}

		public void SaveModal()
		{
			ModalFilter modal = Settings.Instance.ModalFilter;
			modal.UseModalFilter = RememberSettings;
			modal.TitleFilterCheckbox = UseTitleFilter;
			modal.TitleFilter = TitleFilter;
			modal.LocationFilterCheckbox = UseLocationFilter;
			modal.LocationFilter = LocationFilter;
			modal.DescriptionFilterCheckbox = UseDescriptionFilter;
			modal.DescriptionFilter = DescriptionFilter;
			modal.CaseSensitiveCheckbox = IsFilterCaseSensitive;
			modal.TimeRangeCheckbox = UseTimeRangeFilter;
			modal.StartTime = StartTimeFilter;
			modal.EndTime = EndTimeFilter;
			modal.TimeRangeMethod = TimeRangeFilter;
			modal.DurationCheckbox = UseDurationFilter;
			modal.DurationFilter = DurationMinutesFilter;
			modal.AllDayCheckbox = AllDayFilter;
			// The enum is stored as three booleans, and exactly one is true for ShowAll,
			// ShowRecurring or ShowNonRecurring.
			modal.AnyRecurringCheckbox = RecurrenceFilter == RecurrenceFilter.ShowAll;
			modal.RecurringCheckbox = RecurrenceFilter == RecurrenceFilter.ShowRecurring;
			modal.NonRecurringCheckbox = RecurrenceFilter == RecurrenceFilter.ShowNonRecurring;
		}

		public void RestoreModal()
		{
			ModalFilter modal = Settings.Instance.ModalFilter;
			// The flag is read before any field; if it is off, every filter field keeps its
			// current value.
			RememberSettings = modal.UseModalFilter;

			if (RememberSettings)
			{
				UseTitleFilter = modal.TitleFilterCheckbox;
				TitleFilter = modal.TitleFilter;
				UseLocationFilter = modal.LocationFilterCheckbox;
				LocationFilter = modal.LocationFilter;
				UseDescriptionFilter = modal.DescriptionFilterCheckbox;
				DescriptionFilter = modal.DescriptionFilter;
				IsFilterCaseSensitive = modal.CaseSensitiveCheckbox;
				UseTimeRangeFilter = modal.TimeRangeCheckbox;
				StartTimeFilter = modal.StartTime;
				EndTimeFilter = modal.EndTime;
				TimeRangeFilter = modal.TimeRangeMethod;
				UseDurationFilter = modal.DurationCheckbox;
				DurationMinutesFilter = modal.DurationFilter;
				AllDayFilter = modal.AllDayCheckbox;
				// ShowAll takes priority, then ShowRecurring; if all three saved booleans are
				// false, the result is ShowNonRecurring.
				RecurrenceFilter = modal.AnyRecurringCheckbox ? RecurrenceFilter.ShowAll : modal.RecurringCheckbox ? RecurrenceFilter.ShowRecurring : RecurrenceFilter.ShowNonRecurring;
			}
		}
	}
}
