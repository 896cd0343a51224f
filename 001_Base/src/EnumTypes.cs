namespace Base
{
    // The enums shared by both programs. Where a combo box of the classic program shows another
    // text than the member name, [Display(Name = ...)] holds that text (see Enums.GetEnumValue).

    public enum TimeType
    {
        Minutes,
        Hours,
        Days,
        Weeks,
        Months,
        Years
    }

    public enum AppendReplace
    {
        [Display(Name = "Replace all")]
        ReplaceAll,
        [Display(Name = "Append to...")]
        AppendTo,
        [Display(Name = "Replace pattern")]
        ReplacePattern
    }

    public enum BeginningEnd
    {
        Beginning,
        End
    }

    // Member names are Google's reminder methods ("email", "popup"); All only removes every reminder.
    public enum ReminderType
    {
        [Display(Name = "Notification")]
        Popup,
        Email,
        All
    }

    public enum CopyMove
    {
        Copy,
        Move
    }

    public enum CopyMoveMethod
    {
        [Display(Name = "By Amount")]
        ByAmount,
        [Display(Name = "To Date")]
        Date,
        [Display(Name = "To Calendar")]
        Calendar
    }

    public enum EarlierLater
    {
        Earlier,
        Later
    }

    public enum AddRemove
    {
        Add,
        Remove
    }

    public enum LongerShorter
    {
        Longer,
        Shorter
    }

    public enum ConferencingType
    {
        [Display(Name = "Hangouts")]
        EventHangout,
        [Display(Name = "Hangouts Meet")]
        HangoutsMeet
    }

    // Member names are the API's visibility words.
    public enum CalendarVisibility
    {
        [Display(Name = "Calendar Default")]
        Default,
        Public,
        Private,
        [Display(Unlisted = true)]
        Confidential
    }

    public enum Availability
    {
        Available,
        Busy
    }

    public enum BugOrFeature
    {
        Bug = 0,
        Feature = 1
    }

    public enum MonthRepeat
    {
        // Same day of the month
        ByDayOfMonth,
        // Same weekday instance of the month, e.g. the 2nd Tuesday
        Week
    }

    public enum TimeRangeFilter
    {
        StartsWithin,
        EndsWithin,
        StartsAndEndsWithin
    }

    public enum ChangeDurationMethod
    {
        [Display(Name = "By Amount")]
        ByAmount,
        [Display(Name = "Specific Amount")]
        Specific,
        [Display(Name = "Specific Times")]
        StartEnd
    }

    // In ascending order of access; ToString() goes to GCalAPIHelper.ListAllCalendars.
    public enum CalendarAccessRole
    {
        None,
        FreeBusyReader,
        Reader,
        Writer,
        Owner
    }

    public enum RecurrenceEnd
    {
        NoEndDate,
        AfterNumberOfOccurances,
        InvidualEndDate
    }

    public enum RepeatMethod
    {
        DoesNotRepeat,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    public enum RecurrenceFilter
    {
        ShowAll,
        ShowRecurring,
        ShowNonRecurring
    }

    public enum TimeZoneSource
    {
        // The selected calendar's time zone
        Calendar,
        // The computer's time zone
        [Display(Name = "Computer")]
        Local
    }

    public enum ApplicationTheme
    {
        Light,
        Dark
    }

    // None is 0, so a dialog closed without a button returns default(BECEDialogResult) = None.
    public enum BECEDialogResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
        OkYes,
        CancelNo,
        Button1,
        Button2,
        Accept,
        Close,
        Continue,
        SendEmail,
        SendFiles
    }

    public enum BECEDialogButtons
    {
        OkCancel,
        YesNo,
        Button1Button2
    }

    public enum TrackCategories
    {
        Activity,
        Error,
        Diagnostics,
        UserInterface,
        SETTING_CHANGED,
        SOFTWARE,
        ButtonClicked,
        Editor
    }

    public enum ProgramMode
    {
        Free,
        Licensed
    }

    public enum Sort
    {
        [Display(Name = "Start date")]
        StartDate,
        Title,
        Location,
        Description
    }
}
