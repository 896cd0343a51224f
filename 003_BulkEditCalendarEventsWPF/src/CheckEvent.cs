/*
 * Wraps a Google Calendar event as a bindable checkbox item whose check changes are forwarded to
 * an optional callback.
 */
using Base;
using Google.Apis.Calendar.v3.Data;
using System;


namespace Bulk_Edit_Calendar_Events_WPF
{
    public class CheckEvent : ViewModels.BaseViewModel
    {
        private string name;
        private bool isChecked;
        private Google.Apis.Calendar.v3.Data.Event calEvent;

        public CheckEvent(Google.Apis.Calendar.v3.Data.Event e, bool isChecked= false)
        {
            Event = e;
            // Name is copied from Summary only here, so assigning Event later leaves Name
            // unchanged.
            Name = e.Summary;
            // OnChecked is still null at this point, so the initial value never reaches the
            // callback.
            IsChecked = isChecked;
        }

        public Action<bool> OnChecked { get; set; }

        public string Name { get => name; set { name = value; FirePropertyChanged("Name"); } }
        /// <summary>
        /// The callback runs on every assignment, even an unchanged value, and before the change
        /// notification.
        /// </summary>
        public bool IsChecked { get => isChecked; set { isChecked = value; OnChecked?.Invoke(isChecked); FirePropertyChanged("IsChecked"); } }
        public Event Event { get => calEvent; set { calEvent = value; FirePropertyChanged("Event"); } }

        public string ToolTip { get { return calEvent.GetToolTip(null); } }
    }
}
