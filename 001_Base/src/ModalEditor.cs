using System;
using System.Collections.Generic;

namespace Base
{
    /// <summary>
    /// Singleton class that stores states of the ModalEditor, which is designed to control behavior of customized
    /// event editing.
    /// </summary>
    public class ModalEditor
    {
        /// <summary>
        /// Singleton pattern.
        /// </summary>
        private ModalEditor()
        {
            // Every section checkbox starts unchecked, so a fresh instance changes nothing about
            // an event until a section is enabled.
            UseModalEditor = false;
            TitleCheckbox = false;
            Title = "";
            // Text edits default to appending at the beginning, with an empty find pattern.
            TitleEditMethod = AppendReplace.AppendTo;
            TitleAppendMethod = BeginningEnd.Beginning;
            TitleReplacePattern = "";
            LocationCheckbox = false;
            Location = "";
            LocationEditMethod = AppendReplace.AppendTo;
            LocationAppendMethod = BeginningEnd.Beginning;
            LocationReplacePattern = "";
            DescriptionCheckbox = false;
            Description = "";
            DescriptionEditMethod = AppendReplace.AppendTo;
            DescriptionAppendMethod = BeginningEnd.Beginning;
            DescriptionReplacePattern = "";
            CopyMoveCheckbox = false;
            // The copy/move defaults describe copying an event 1 minute earlier by a fixed amount,
            // with the end moving along so the duration stays the same.
            CopyMove = CopyMove.Copy;
            CopyMoveMethod = CopyMoveMethod.ByAmount;
            CopyMoveRetainEnd = false;
            // Captured once, when the shared instance is created. Reopening the dialog later does
            // not move it to the current time.
            CopyMoveTargetDate = DateTime.Now;
            // No target calendar is chosen yet, so the string stays empty until one is picked.
            CopyMoveTargetCalendar = "";
            CopyMoveAmount = 1;
            CopyMoveTimeType = TimeType.Minutes;
            CopyMoveDirection = EarlierLater.Earlier;
            DurationCheckbox = false;
            DurationMethod = ChangeDurationMethod.ByAmount;
            // DurationAmount is a double, so fractional amounts such as 1.5 hours can be held. The
            // default is 1 minute longer.
            DurationAmount = 1;
            DurationTimeType = TimeType.Minutes;
            // DurationSpecificAmount and DurationSpecificTimeType are not assigned here. They
            // start at 0 and at the TimeType member whose value is 0.
            DurationDirection = LongerShorter.Longer;
            DurationAllDayCheckbox = false;
            // Start and end each read the clock separately, so they begin equal or a few ticks
            // apart, which is an empty range until the user picks values.
            DurationSpecificStart = DateTime.Now;
            DurationSpecificEnd = DateTime.Now;
            TimezoneCheckbox = false;
            // Both timezone ids start empty. EndTimezone only comes into play when
            // UseDifferentEndTimezone is set.
            StartTimezone = "";
            UseDifferentEndTimezone = false;
            EndTimezone = "";
            DeleteCheckbox = false;
            RecurrenceCheckbox = false;
            // An empty rule means no recurrence has been entered. MonthRepeat defaults to
            // repeating on the same day of the month.
            RRULE = "";
            MonthRepeat = MonthRepeat.ByDayOfMonth;
            GuestsCheckbox = false;
            EditGuestsMethod = AddRemove.Add;
            // Holds a comma-separated list of addresses and starts empty.
            EditGuestsEmail = "";
            RemindersCheckbox = false;
            // Reminder defaults describe adding a popup 1 minute before the event. Removal also
            // targets popups.
            EditReminderMethod = AddRemove.Add;
            AddReminderType = ReminderType.Popup;
            AddReminderTime = 1;
            AddReminderTimeType = TimeType.Minutes;
            RemoveReminderType = ReminderType.Popup;
            VisibilityCheckbox = false;
            // Visibility and availability default to the calendar's default visibility and to
            // "available".
            VisibilityType = CalendarVisibility.Default;
            AvailabilityCheckbox = false;
            AvailabilityType = Availability.Available;
            ColorCheckbox = false;
            Color = "";
            ConferencingCheckbox = false;
            // Conferencing defaults to adding an event hangout, and an existing conference on the
            // event is kept unless overwriting is turned on.
            ConferencingAddRemove = AddRemove.Add;
            ConferencingType = ConferencingType.EventHangout;
            OverwriteExistingConferencing = false;
        }

        // Singleton design pattern
        private static ModalEditor instance = null;

        /// <summary>
        /// Singleton instance
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static ModalEditor Instance
        {
            get
            {
                // Created on first access and shared by all callers, so the edit settings persist
                // between uses of the dialog.
                if (instance == null)
                    instance = new ModalEditor();
                return instance;
            }
        }

        /// <summary>
        /// Indicates whether to use the modal
        /// </summary>
        public bool UseModalEditor { get; set; }

        /// <summary>
        /// Whether the title checkbox is checked
        /// </summary>
        public bool TitleCheckbox { get; set; }

        /// <summary>
        /// The title to use for replace or append methods
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Whether to replace or append the event title
        /// </summary>
        public AppendReplace TitleEditMethod { get; set; }

        /// <summary>
        /// Whether the title should be added to the beginning or end of the event title
        /// </summary>
        public BeginningEnd TitleAppendMethod { get; set; }

        /// <summary>
        /// Used for Find & Replace feature in event title
        /// </summary>
        public string TitleReplacePattern { get; set; }

        /// <summary>
        /// Whether the location checkbox is checked
        /// </summary>
        public bool LocationCheckbox { get; set; }

        /// <summary>
        /// The location to use for replace or append methods
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Whether to replace or append the event location
        /// </summary>
        public AppendReplace LocationEditMethod { get; set; }

        /// <summary>
        /// Whether the location should be added to the beginning or end of the event location
        /// </summary>
        public BeginningEnd LocationAppendMethod { get; set; }

        /// <summary>
        /// Used for Find & Replace feature in event location
        /// </summary>
        public string LocationReplacePattern { get; set; }

        /// <summary>
        /// Whether the description checkbox is checked
        /// </summary>
        public bool DescriptionCheckbox { get; set; }

        /// <summary>
        /// The description to use for replace or append methods
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Whether to replace or append the event description
        /// </summary>
        public AppendReplace DescriptionEditMethod { get; set; }

        /// <summary>
        /// Whether the description should be added to the beginning or end of the event description
        /// </summary>
        public BeginningEnd DescriptionAppendMethod { get; set; }

        /// <summary>
        /// Used for Find & Replace feature in event description
        /// </summary>
        public string DescriptionReplacePattern { get; set; }

        /// <summary>
        /// Whether the copy or move event checkbox is checked
        /// </summary>
        public bool CopyMoveCheckbox { get; set; }

        /// <summary>
        /// Indicates whether to copy the event to the target calendar or move the event
        /// </summary>
        public CopyMove CopyMove { get; set; }

        /// <summary>
        /// Indicates whether to copy/move event by a set amount of time or to a target date
        /// </summary>
        public CopyMoveMethod CopyMoveMethod { get; set; }

        /// <summary>
        /// When changing the start date of event, indicates whether the event's end date should change
        /// accordingly to maintain the same duration, or whether the end date should remain unchanged.
        /// </summary>
        public bool CopyMoveRetainEnd { get; set; }

        /// <summary>
        /// When copying or moving an event to a target date, this represents the target date
        /// </summary>
        public DateTime CopyMoveTargetDate { get; set; }

        /// <summary>
        /// When copying or moving an event to a target calendar, this represents the target calendar
        /// </summary>
        public string CopyMoveTargetCalendar { get; set; }

        /// <summary>
        /// When copying or moving an event by a certain amount of time, this represents the desired offset amount
        /// </summary>
        public int CopyMoveAmount { get; set; }

        /// <summary>
        /// The offset amount's time type
        /// </summary>
        public TimeType CopyMoveTimeType { get; set; }

        /// <summary>
        /// Whether the event should be moved earlier or later
        /// </summary>
        public EarlierLater CopyMoveDirection { get; set; }

        /// <summary>
        /// Whether the duration checkbox is checked
        /// </summary>
        public bool DurationCheckbox { get; set; }

        /// <summary>
        /// Indicates whether to change the event duration by a set amount of time or update the
        /// start or end to be a specific date or time
        /// </summary>
        public ChangeDurationMethod DurationMethod { get; set; }

        /// <summary>
        /// Desired duration amount to longer/shorten by
        /// </summary>
        public double DurationAmount { get; set; }
        
        /// <summary>
        /// The duration amount's time type
        /// </summary>
        public TimeType DurationTimeType { get; set; }
        
        /// <summary>
        /// Indicates whether to make the duration longer or shorter by the desired amount
        /// </summary>
        public LongerShorter DurationDirection { get; set; }

        /// <summary>
        /// Desired duration to update event to
        /// </summary>
        public double DurationSpecificAmount { get; set; }

        /// <summary>
        /// The specific duration amount's time type
        /// </summary>
        public TimeType DurationSpecificTimeType { get; set; }

        /// <summary>
        /// Whether to update the duration or the start and end to represent all day events
        /// </summary>
        public bool DurationAllDayCheckbox { get; set; }

        /// <summary>
        /// Desired date and time to set event start to
        /// </summary>
        public DateTime DurationSpecificStart { get; set; }

        /// <summary>
        /// Desired date and time to set event end to
        /// </summary>
        public DateTime DurationSpecificEnd { get; set; }

        /// <summary>
        /// Whether the timezone checkbox is checked
        /// </summary>
        public bool TimezoneCheckbox { get; set; }

        /// <summary>
        /// Inidicates the event start detail's target timezone
        /// </summary>
        public string StartTimezone { get; set; }

        /// <summary>
        /// Whether event start and end details use different timezones
        /// </summary>
        public bool UseDifferentEndTimezone { get; set; }

        /// <summary>
        /// Inidicates the event end detail's target timezone
        /// </summary>
        public string EndTimezone { get; set; }

        /// <summary>
        /// Whether delete checkbox is checked
        /// </summary>
        public bool DeleteCheckbox { get; set; }

        /// <summary>
        /// Whether recurrence checkbox is checked
        /// </summary>
        public bool RecurrenceCheckbox { get; set; }

        /// <summary>
        /// Indicates the event recurrence rule
        /// </summary>
        public string RRULE { get; set; }

        /// <summary>
        /// Whether a monthly recurring event should always recur on the same date regardless of the day of week
        /// </summary>
        public MonthRepeat MonthRepeat { get; set; }

        /// <summary>
        /// Whether guest checkbox is checked
        /// </summary>
        public bool GuestsCheckbox { get; set; }
        
        /// <summary>
        /// Indicates whether to add or remove guests
        /// </summary>
        public AddRemove EditGuestsMethod { get; set; }

        /// <summary>
        /// List of comma seperated Email addresses
        /// </summary>
        public string EditGuestsEmail { get; set; }

        /// <summary>
        /// Whether reminders checkbox is checked
        /// </summary>
        public bool RemindersCheckbox { get; set; }

        /// <summary>
        /// Indicates whether to add or remove reminders
        /// </summary>
        public AddRemove EditReminderMethod { get; set; }

        /// <summary>
        /// Indicates whether to add an email, popup, or sms reminder
        /// </summary>
        public ReminderType AddReminderType { get; set; }

        /// <summary>
        /// Indicates the amount of time for a reminder prior to the event
        /// </summary>
        public int AddReminderTime { get; set; }

        /// <summary>
        /// Indicates the time type for adding a reminder prior to the event
        /// </summary>
        public TimeType AddReminderTimeType { get; set; }

        /// <summary>
        /// Indicates whether to remove an email, popup, or sms reminder
        /// </summary>
        public ReminderType RemoveReminderType { get; set; }

        /// <summary>
        /// Whether visibility checkbox is checked
        /// </summary>
        public bool VisibilityCheckbox { get; set; }

        /// <summary>
        /// Indicates the preferred calendar event visibility
        /// </summary>
        public CalendarVisibility VisibilityType { get; set; }

        /// <summary>
        /// Whether the availability checkbox is checked
        /// </summary>
        public bool AvailabilityCheckbox { get; set; }

        /// <summary>
        /// Indicates the preferred calendar event transparency
        /// </summary>
        public Availability AvailabilityType { get; set; }

        /// <summary>
        /// Whether the color checkbox is checked
        /// </summary>
        public bool ColorCheckbox { get; set; }

        /// <summary>
        /// Indicates the preferred calendar event color Id (1-11)
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Whether the conferencing checkbox is checked
        /// </summary>
        public bool ConferencingCheckbox { get; set; }

        /// <summary>
        /// When adding conferencing to the calendar event, whether to add the conferencing or remove
        /// an existing conferencing
        /// </summary>
        public AddRemove ConferencingAddRemove { get; set; }

        /// <summary>
        /// Indicates the video conferencing platform
        /// </summary>
        public ConferencingType ConferencingType { get; set; }

        /// <summary>
        /// When adding conferencing to the calendar event, whether to overwrite the existing conferencing video
        /// if one exists on the calendar event
        /// </summary>
        public bool OverwriteExistingConferencing { get; set; }
    }
}
