/*
 * Holds the user settings of the running program in one static Instance, seeded by CreateDefault
 * when the type is first used. ReadSettings replaces that Instance with the contents of
 * Settings.xml, or with fresh defaults that it then writes out. SaveSettings writes the current
 * Instance back and then raises OnSettingsUpdated. The constructor sets each setting's default and
 * is also what the XML serializer calls, while CreateDefault adds the starting tooltip variables
 * on top.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Base
{
    /// <summary>
    /// User settings shared by both programs, kept in Settings.xml in CommonBase.UserSettings
    /// together with the remembered tab values (the Modal* objects).
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// ReadSettings assigns a new object here, so a reference to Instance taken before it keeps
        /// pointing at the old settings.
        /// </summary>
        public static Settings Instance { get; private set; } = CreateDefault();

        /// <summary>
        /// Raised after every SaveSettings.
        /// </summary>
        public static Action OnSettingsUpdated { get; set; }

        /// <summary>
        /// Built on each access, so it follows CommonBase.UserSettings as it is at the time of the
        /// read or save.
        /// </summary>
        private static string SettingsPath => Path.Combine(CommonBase.UserSettings, "Settings.xml");

        /// <summary>
        /// Used by XmlSerializer too, so ToolTipVariables starts empty here: the serializer adds
        /// the saved items to the list it finds.
        /// </summary>
        public Settings()
        {
            UseRegexAsPatternReplace = false;
            MoveDaysByBusinessDays = false;
            AdjustRecurrenceEndWithEventMove = false;
            DefaultTimeZoneSource = TimeZoneSource.Calendar;
            SendNotifications = false;
            ToolTipVariables = new List<string>();
            PreferWPF = false;
            LicenseKey = "";
            MaxRetries = 5;
            ShowDonationWindow = true;
            ShowNewUIWindow = true;
            ShowStartupAnnouncement = true;
            ShowCreatorTab = true;
            Updating = false;
            MinCalendarAccess = CalendarAccessRole.Writer;
            TriggerDefaultButtonWithEnter = true;
            ShowRecurringEventEditAlert = true;
            EditRecurringAsOneEvent = false;
            ClearEditorAfterEditing = false;
            ContinuouslyLog = false;
            ApplicationTheme = ApplicationTheme.Light;
            CrashPath = "";
            ShowColorNames = false;
            // The remembered tab values are taken from each Modal type's Instance, so they are
            // written and read with the rest of Settings.xml.
            ModalEditor = ModalEditor.Instance;
            ModalFilter = ModalFilter.Instance;
            ModalSearch = ModalSearch.Instance;
            ModalCreator = ModalCreator.Instance;
        }

        public bool UseRegexAsPatternReplace { get; set; }
        public bool MoveDaysByBusinessDays { get; set; }
        public bool AdjustRecurrenceEndWithEventMove { get; set; }
        public TimeZoneSource DefaultTimeZoneSource { get; set; }
        public bool SendNotifications { get; set; }
        public List<string> ToolTipVariables { get; set; }
        public bool PreferWPF { get; set; }
        public string LicenseKey { get; set; }
        public int MaxRetries { get; set; }
        public bool ShowDonationWindow { get; set; }
        public bool ShowNewUIWindow { get; set; }
        public bool ShowStartupAnnouncement { get; set; }
        public bool ShowCreatorTab { get; set; }
        public bool Updating { get; set; }
        public CalendarAccessRole MinCalendarAccess { get; set; }
        public bool TriggerDefaultButtonWithEnter { get; set; }
        public bool ShowRecurringEventEditAlert { get; set; }
        public bool EditRecurringAsOneEvent { get; set; }
        public bool ClearEditorAfterEditing { get; set; }
        public bool ContinuouslyLog { get; set; }
        public ApplicationTheme ApplicationTheme { get; set; }
        public string CrashPath { get; set; }
        public bool ShowColorNames { get; set; }
        public ModalEditor ModalEditor { get; set; }
        public ModalFilter ModalFilter { get; set; }
        public ModalSearch ModalSearch { get; set; }
        public ModalCreator ModalCreator { get; set; }

        /// <summary>
        /// Loads Settings.xml; when there is none, the defaults are used and written.
        /// </summary>
        public static void ReadSettings()
        {
            if (File.Exists(SettingsPath))
            {
                Instance = FileUtils.DeserializeXML<Settings>(SettingsPath);
            }
            else
            {
                // A first run writes the defaults at once, so the file exists next time and
                // OnSettingsUpdated is raised as after any save.
                Instance = CreateDefault();
                SaveSettings();
            }
        }

        public static void SaveSettings()
        {
            // The file is written before subscribers are told; if writing throws,
            // OnSettingsUpdated is not raised.
            FileUtils.SerializeXML(SettingsPath, Instance);
            OnSettingsUpdated?.Invoke();
        }

        private static Settings CreateDefault()
        {
            // The initializer runs after the constructor and replaces its empty list, so only
            // defaults made here, not settings read from XML, start with these four variables.
            return new Settings { ToolTipVariables = new List<string> { "Title", "Date", "Location", "Description" } };
        }
    }
}
