/*
 * A week identified by its start date; instances with equal StartDate are equal.
 */
using System;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
	public class Week
	{
		public DateTime StartDate { get; set; }

		public override string ToString()
		{
			// The label's end is seven days after the start, so Jan 1 gives Jan 8.
			return $"Week of {StartDate:MMM d, yyyy} - {StartDate.AddDays(7):MMM d, yyyy}";
		}

		public override bool Equals(object obj)
		{
			return obj is Week week &&
				   StartDate == week.StartDate;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(StartDate);
		}
	}
}
