/*
 * Applies each enabled editor of an editor tab to one calendar event, reading that tab's settings
 * and calling the matching EventFunctions operation. Every Edit method takes the event by ref and
 * replaces it with the result's ResultEvent, then returns the EventEditResult. When its editor is
 * switched off, a method returns null and leaves the event untouched. A caller can therefore run
 * the methods in sequence on one variable, so each edit sees the previous one's output.
 */
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Google.Apis.Calendar.v3.Data;
using System.Collections.Generic;
using System.Linq;

namespace Bulk_Edit_Calendar_Events_WPF
{
	public class EventEditorHelper
	{
		/// <summary>
		/// Source of every toggle and value; it is read at each call, so changes made in the tab
		/// apply to the next event processed.
		/// </summary>
		private EditorTabViewModel editorViewModel;

		public EventEditorHelper(EditorTabViewModel editorTabViewModel)
		{
			editorViewModel = editorTabViewModel;
		}

		/// <summary>
		/// Title, location and description follow one pattern: new text, append or replace mode,
		/// where to append, and a replace pattern, all passed through unchanged.
		/// </summary>
		public EventEditResult EditTitle(ref Event curEvent)
		{
			if (editorViewModel.UseTitleEditor)
			{
				var titleResult = EventFunctions.ChangeTitle(curEvent, editorViewModel.Title, editorViewModel.TitleAppendReplace, editorViewModel.TitleAppendMethod, editorViewModel.TitleReplacePattern);
				curEvent = titleResult.ResultEvent;
				return titleResult;
			}
			return null;
		}

		public EventEditResult EditLocation(ref Event curEvent)
		{
			if (editorViewModel.UseLocationEditor)
			{
				var locationResult = EventFunctions.ChangeLocation(curEvent, editorViewModel.Location, editorViewModel.LocationAppendReplace, editorViewModel.LocationAppendMethod, editorViewModel.LocationReplacePattern);
				curEvent = locationResult.ResultEvent;
				return locationResult;
			}
			return null;
		}

		public EventEditResult EditDescription(ref Event curEvent)
		{
			if (editorViewModel.UseDescriptionEditor)
			{
				var descriptionResult = EventFunctions.ChangeDescription(curEvent, editorViewModel.Description, editorViewModel.DescriptionAppendReplace, editorViewModel.DescriptionAppendMethod, editorViewModel.DescriptionReplacePattern);
				curEvent = descriptionResult.ResultEvent;
				return descriptionResult;
			}
			return null;
		}

		public EventEditResult CopyOrMove(ref Event curEvent)
		{
			if (editorViewModel.UseCopyMoveEditor)
			{
				switch (editorViewModel.CopyMoveMethod)
				{
					case CopyMoveMethod.Date:
						{
							// Keeps the event's start hour and minute but places them on the
							// target day with seconds zeroed; a 09:30 start stays 09:30 on the
							// chosen day.
							var targetStart = new System.DateTime(editorViewModel.CopyMoveTargetDate.Year, editorViewModel.CopyMoveTargetDate.Month, editorViewModel.CopyMoveTargetDate.Day, curEvent.Start.Value().Hour, curEvent.Start.Value().Minute, 0);
							var dateResult = EventFunctions.CopyOrMoveEvent(curEvent, editorViewModel.CopyMove, editorViewModel.ParentViewModel.SelectedCalendar, targetStart);
							curEvent = dateResult.ResultEvent;
							// Results from CopyOrMoveEvent are flagged SkipUpdate, here and in the
							// two cases below; a move by an amount through ChangeStartTime is not
							// flagged.
							dateResult.SkipUpdate = true;
							return dateResult;
						}
					case CopyMoveMethod.Calendar:
						{
							var calendarResult = EventFunctions.CopyOrMoveEvent(curEvent, editorViewModel.CopyMove, editorViewModel.ParentViewModel.SelectedCalendar, editorViewModel.CopyMoveSelectedCalendar);
							curEvent = calendarResult.ResultEvent;
							calendarResult.SkipUpdate = true;
							return calendarResult;
						}
					case CopyMoveMethod.ByAmount:
						{
							// Moving by an amount shifts the start time of the event itself,
							// optionally keeping its end; copying goes through CopyOrMoveEvent
							// instead.
							if (editorViewModel.CopyMove == CopyMove.Move)
							{
								// The amount is cast to decimal here but to double for
								// CopyOrMoveEvent below, to fit each function's parameter.
								var moveResult = EventFunctions.ChangeStartTime(curEvent, (decimal)editorViewModel.CopyMoveAmount, editorViewModel.CopyMoveEarlierLater, editorViewModel.CopyMoveTimeType, editorViewModel.CopyMoveRetainEnd);
								curEvent = moveResult.ResultEvent;
								return moveResult;
							}
							var relativeResult = EventFunctions.CopyOrMoveEvent(curEvent, editorViewModel.CopyMove, editorViewModel.ParentViewModel.SelectedCalendar, (double)editorViewModel.CopyMoveAmount, editorViewModel.CopyMoveEarlierLater, editorViewModel.CopyMoveTimeType);
							curEvent = relativeResult.ResultEvent;
							relativeResult.SkipUpdate = true;
							return relativeResult;
						}
				}
			}
			return null;
		}

		public EventEditResult EditTimezones(ref Event curEvent)
		{
			if (editorViewModel.UseTimezoneEditor)
			{
				EventEditResult result;
				// Time zones follow the calendar and neither the start zone nor the end zone in
				// use is overridden. In that case the event's explicit zones are removed rather
				// than set.
				if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar && editorViewModel.StartTimezone.IsDefault && (!editorViewModel.UseDifferentEndTimezone || editorViewModel.EndTimezone.IsDefault))
				{
					//we really are resetting everything here lol
					result = EventFunctions.RemoveTimezones(curEvent, editorViewModel.ParentViewModel.SelectedCalendar);
				}
				else
				{
					Timezone startTimezone;
					// A default start zone resolves to either the selected calendar's zone or the
					// local zone, depending on Settings.DefaultTimeZoneSource; the end zone
					// resolves the same way below.
					if (editorViewModel.StartTimezone.IsDefault)
					{
						if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar)
						{
							startTimezone = Timezone.FromId(editorViewModel.ParentViewModel.SelectedCalendar.TimeZone);
						}
						else
						{
							startTimezone = Timezone.Local;
						}
					}
					else
					{
						startTimezone = editorViewModel.StartTimezone;
					}

					Timezone endTimezone;
					if (editorViewModel.EndTimezone.IsDefault)
					{
						if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar)
						{
							endTimezone = Timezone.FromId(editorViewModel.ParentViewModel.SelectedCalendar.TimeZone);
						}
						else
						{
							endTimezone = Timezone.Local;
						}
					}
					else
					{
						endTimezone = editorViewModel.EndTimezone;
					}

					// The end zone is honoured only when UseDifferentEndTimezone is set; otherwise
					// the resolved start zone is used for both ends.
					result = EventFunctions.ChangeTimeZones(curEvent, startTimezone, editorViewModel.UseDifferentEndTimezone ? endTimezone : startTimezone, false, editorViewModel.ParentViewModel.SelectedCalendar);
				}
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditDuration(ref Event curEvent)
		{
			if (editorViewModel.UseDurationEditor)
			{
				EventEditResult result = null;
				// The all-day flag takes precedence over ChangeDurationMethod. Otherwise ByAmount
				// changes the length by an amount, Specific sets a fixed length, and StartEnd sets
				// explicit start and end times.
				if (editorViewModel.DurationSpecificAllDay)
				{
					result = EventFunctions.ChangeDurationToAllDay(curEvent, editorViewModel.ParentViewModel.SelectedCalendar);
				}
				else if (editorViewModel.ChangeDurationMethod == ChangeDurationMethod.ByAmount)
				{
					result = EventFunctions.ChangeDuration(curEvent, editorViewModel.DurationLongerShorterAmount, editorViewModel.DurationLongerShorter, editorViewModel.DurationLongerShorterTimeType);
				}
				else if (editorViewModel.ChangeDurationMethod == ChangeDurationMethod.Specific)
				{
					result = EventFunctions.ChangeDuration(curEvent, editorViewModel.DurationSpecificAmount, editorViewModel.DurationSpecificTimeType);
				}
				else if (editorViewModel.ChangeDurationMethod == ChangeDurationMethod.StartEnd)
				{
					result = EventFunctions.ChangeDuration(curEvent, editorViewModel.DurationSpecificStartTime, editorViewModel.DurationSpecificEndTime, editorViewModel.ParentViewModel.SelectedCalendar);
				}
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditVisibility(ref Event curEvent)
		{
			if (editorViewModel.UseVisibilityEditor)
			{
				var result = EventFunctions.ChangeVisibility(curEvent, editorViewModel.Visibility);
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditAvailability(ref Event curEvent)
		{
			if (editorViewModel.UseAvailabilityEditor)
			{
				var result = EventFunctions.ChangeAvailability(curEvent, editorViewModel.Availability);
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditGuests(ref Event curEvent)
		{
			if (editorViewModel.UseGuestEditor)
			{
				// Guests are split on commas, trimmed, then deduplicated, so "a, b ,a" becomes [a,
				// b]. Empty input yields one empty entry, which is passed on as it is.
				var guestsInList = new List<string>(editorViewModel.Guests.Split(','));
				guestsInList = guestsInList.Select(c => c.Trim()).ToList();
				guestsInList = guestsInList.Distinct().ToList();

				EventEditResult result = null;
				if (editorViewModel.GuestAddRemove == AddRemove.Add)
				{
					result = EventFunctions.AddGuests(curEvent, guestsInList);
				}
				else
				{
					result = EventFunctions.RemoveGuests(curEvent, guestsInList, false);
				}
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditReminders(ref Event curEvent)
		{
			if (editorViewModel.UseReminderEditor)
			{
				EventEditResult result = null;
				if (editorViewModel.ReminderAddRemove == AddRemove.Add)
				{
					// Adding passes an amount, unit and reminder type along with the calendar; any
					// other AddRemove value removes reminders of the chosen RemoveRemindersType.
					result = EventFunctions.AddReminder(curEvent, (decimal)editorViewModel.ReminderAmount, editorViewModel.ReminderTimeType, editorViewModel.ReminderType, editorViewModel.ParentViewModel.SelectedCalendar);
				}
				else
				{
					result = EventFunctions.RemoveReminders(curEvent, editorViewModel.ParentViewModel.SelectedCalendar, editorViewModel.RemoveRemindersType);
				}
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditRecurrence(ref Event curEvent)
		{
			if (editorViewModel.UseRecurrenceEditor)
			{
				// The rule text comes straight from the recurrence sub-view-model's RRULE
				// property.
				var result = EventFunctions.EditEventRecurrence(curEvent, editorViewModel.RecurrenceEditorViewModel.RRULE, editorViewModel.ParentViewModel.SelectedCalendar);
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditColor(ref Event curEvent)
		{
			if (editorViewModel.UseColorEditor)
			{
				// A colour named Default sends a null colour id; any other colour sends its Id as
				// a string.
				var result = EventFunctions.EditColor(curEvent, editorViewModel.SelectedColor.Name == "Default" ? null : editorViewModel.SelectedColor.Id.ToString());
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}

		public EventEditResult EditConferencing(ref Event curEvent)
		{
			if (editorViewModel.UseConferencingEditor)
			{
				EventEditResult result;
				// Add sets conferencing of the chosen type, optionally overwriting existing
				// conferencing; any other AddRemove value removes it.
				if (editorViewModel.ConferencingAddRemove == AddRemove.Add)
				{
					result = EventFunctions.SetConferencing(curEvent, editorViewModel.ConferencingType, editorViewModel.OverwriteExistingConferencing);
				}
				else
				{
					result = EventFunctions.RemoveConferencing(curEvent);
				}
				curEvent = result.ResultEvent;
				return result;
			}
			return null;
		}
	}
}
