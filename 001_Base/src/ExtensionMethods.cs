using Google.Apis.Calendar.v3.Data;
using Ical.Net.DataTypes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Base
{
	public static class ExtensionMethods
	{
		public static bool IsReader(this CalendarAccessRole accessRole) => accessRole == CalendarAccessRole.Reader || accessRole == CalendarAccessRole.FreeBusyReader;

		/// <summary>
		///     Length of this <see cref="Event" /> from its start <see cref="EventDateTime" /> to its end
		///     <see cref="EventDateTime" />
		/// </summary>
		/// <param name="calendarEvent"></param>
		/// <returns></returns>
		public static TimeSpan Duration(this Event calendarEvent)
		{
			// An all-day side parses to midnight, so an event ending the day after it starts gives
			// 24 hours.
			return calendarEvent.End.Value() - calendarEvent.Start.Value();
		}

		/// <summary>
		///     Checks if either the Start or End of this Event is given as a date without a time
		/// </summary>
		/// <param name="calendarEvent"></param>
		/// <returns></returns>
		public static bool IsAllDay(this Event calendarEvent)
		{
			// Either side alone marks the event all-day, even when the other side carries a time.
			if (calendarEvent.Start?.Date != null
			 || calendarEvent.End?.Date != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///     Returns <see cref="EventDateTime.DateTime" /> if it has a value; otherwise parses <see cref="EventDateTime.Date" />.
		///     This will throw a <see cref="System.ArgumentNullException" /> if both values are null.
		/// </summary>
		/// <param name="eventTime"></param>
		/// <returns></returns>
		public static DateTime Value(this EventDateTime eventTime)
		{
			// DateTime.Parse uses the current culture. A null eventTime throws
			// NullReferenceException before either value is read.
			return eventTime.DateTime.HasValue ? eventTime.DateTime.Value : DateTime.Parse(eventTime.Date);
		}

		/// <summary>
		///     Creates an <see cref="Occurrence" /> out of the <paramref name="calEvent" />'s <see cref="Event.Start" />
		///     <see cref="Base.Occurrence.StartTime" />
		/// </summary>
		/// <param name="calEvent"></param>
		/// <returns></returns>
		public static Occurrence GetStartOccurrence(this Event calEvent)
		{
			return new Occurrence(calEvent.Start.Value(), calEvent.IsAllDay());
		}

		/// <summary>
		///     Creates an <see cref="Occurrence" /> out of the <paramref name="calEvent" />'s <see cref="Event.End" />
		///     <see cref="Base.Occurrence.EndTime" />
		/// </summary>
		/// <param name="calEvent"></param>
		/// <returns></returns>
		public static Occurrence GetEndOccurrence(this Event calEvent)
		{
			return new Occurrence(calEvent.End.Value(), calEvent.IsAllDay());
		}

		/// <summary>
		///     A deep copy of the event (through JSON), so changing the copy leaves the original as it was
		/// </summary>
		public static Event Clone(this Event calEvent)
		{
			var settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
			return JsonConvert.DeserializeObject<Event>(JsonConvert.SerializeObject(calEvent, settings), settings);
		}

		public static bool IsHoliday(this DateTime date)
		{
			return Holidays.IsNewYearsDay(date)
				|| Holidays.IsNewYearsEve(date)
				|| Holidays.IsThanksgivingDay(date)
				|| Holidays.IsDayAfterThanksgiving(date)
				|| Holidays.IsChristmasEve(date)
				|| Holidays.IsChristmasDay(date)
				|| Holidays.IsFourthOfJuly(date)
				|| Holidays.IsLaborDay(date)
				|| Holidays.IsMemorialDay(date);
		}

		public static DateTime AddAmount(this DateTime dateTime, TimeType timeType, double amount, bool byBusinessDays = false)
		{
			// && binds tighter than ||, so Days counts here only when byBusinessDays is set. These
			// units are added whole, so a fractional part (of either sign) throws rather than
			// being dropped by the int cast.
			if (amount % 1 != 0
			 && (timeType == TimeType.Years
			  || timeType == TimeType.Months
			  || timeType == TimeType.Days && byBusinessDays))
			{
				throw new ArgumentException($"A non-integer value ({amount}) is not valid for the timeType selected ({timeType})");
			}

			switch (timeType)
			{
				case TimeType.Years:
					return dateTime.AddYears((int)amount);

				case TimeType.Months:
					return dateTime.AddMonths((int)amount);

				case TimeType.Days:
					if (byBusinessDays)
					{
						return dateTime.AddBusinessDays((int)amount);
					}

					return dateTime.AddDays(amount);

				case TimeType.Hours:
					return dateTime.AddHours(amount);

				case TimeType.Minutes:
					return dateTime.AddMinutes(amount);

				// Any other TimeType returns the input unchanged.
				default:
					return dateTime;
			}
		}

		/// <summary>	Add business days, eg. dt.AddBusinessDays(-2) or dt.AddBusinessDays(5). </summary>
		/// <param name="current">	The current.</param>
		/// <param name="days">   	The days.</param>
		/// <returns>	A DateTime. </returns>
		public static DateTime AddBusinessDays(this DateTime current, int days)
		{
			// Each step lands on a weekday: Friday +1 gives Monday, Saturday +1 gives Monday,
			// Monday -1 gives Friday. Zero returns the input as is, even on a weekend. Holidays
			// are not skipped, and the time of day is kept.
			int sign = Math.Sign(days);
			int unsignedDays = Math.Abs(days);
			for (int i = 0; i < unsignedDays; i++)
			{
				do
				{
					current = current.AddDays(sign);
				}
				while (current.DayOfWeek == DayOfWeek.Saturday ||
					   current.DayOfWeek == DayOfWeek.Sunday);
			}
			return current;
		}

		public static bool IsInRange<T>(this IList<T> collection, int index)
		{
			return index >= 0 && index < collection.Count;
		}

		public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				collection.Add(item);
			}
		}

		/// <summary>
		/// Lines follow the order of toolTipProperties. Unknown names are skipped, and an empty
		/// list gives an empty string.
		/// </summary>
		public static string GetToolTip(this Event calEvent, IEnumerable<string> toolTipProperties = null)
		{
			if (toolTipProperties == null)
			{
				toolTipProperties = Settings.Instance.ToolTipVariables;
			}

			var components = new List<string>();

			foreach (string property in toolTipProperties)
			{
				switch (property)
				{
					case "Title":
					{
						components.Add("Title: " + calEvent.Summary);
						break;
					}

					case "Date":
					{
						components.Add(
							$"Date: {new Occurrence(calEvent.Start.Value(), calEvent.IsAllDay())}");
						break;
					}

					case "Description":
					{
						components.Add(
							"Description: " + calEvent.Description);
						break;
					}

					case "Location":
					{
						components.Add("Location: " + calEvent.Location);
						break;
					}

					case "Id":
					{
						components.Add("Id: " + calEvent.Id);
						break;
					}

					default:
					{
						break;
					}
				}
			}

			return string.Join("\n", components);
		}

		public static IEnumerable<Type> GetInheritedTypes(this Type type)
		{
			// Yields the type itself first, then each base type up to and including object.
			yield return type;
			while (type.BaseType != null)
			{
				type = type.BaseType;
				yield return type;
			}
		}

		public static bool TrySetValue<TKey, TVal>(this IDictionary<TKey, TVal> dict, TKey key, Func<TVal> val)
		{
			try
			{
				// The getter runs inside the try, so its exceptions return false and leave any
				// existing entry for the key as it was.
				dict[key] = val();
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
