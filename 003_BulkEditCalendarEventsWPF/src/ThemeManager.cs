using Avalonia.Controls;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Styling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bulk_Edit_Calendar_Events_WPF
{
    public class ThemeManager
    {
        private const string DARKTHEMENAME = "BaseDark";
        private const string LIGHTTHEMENAME = "BaseLight";

        private static ThemeManager instance;

        private List<Avalonia.AvaloniaObject> monitoredObjects = new List<Avalonia.AvaloniaObject>();

        private static StyleInclude GenerateDarkTheme()
        {
            var style = new StyleInclude(new Uri("resm:Styles?assembly=ControlCatalog"));
            style.Source = new Uri($"avares://Avalonia.Themes.Default/Accents/{DARKTHEMENAME}.xaml");
            return style;
        }

        private static StyleInclude GenerateLightTheme()
        {
            var style = new StyleInclude(new Uri("resm:Styles?assembly=ControlCatalog"));
            style.Source = new Uri($"avares://Avalonia.Themes.Default/Accents/{LIGHTTHEMENAME}.xaml");
            return style;
        }

        public static Action OnThemeUpdated { get; set; }

        #region Properties
        /// <summary>
        /// Gets the ThemeManager singleton instance.
        /// </summary>
        public static ThemeManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ThemeManager();
                }

                return instance;
            }

            set
            {
                instance = value;
            }
        }
        #endregion

        public ThemeManager()
        {
            // Every constructed instance subscribes to the shared static action, so one toggle
            // refreshes the objects tracked by each of them.
            OnThemeUpdated += UpdateAllThemes;
        }

        public void MonitorTheme(Avalonia.Controls.Window window)
        {
            // Adding the same window twice only repeats the refresh, because ModifyStyles replaces
            // rather than adds.
            monitoredObjects.Add(window);
            ModifyStyles(window.Styles);
        }
        public void MonitorTheme(Avalonia.Application application)
        {
            monitoredObjects.Add(application);
            ModifyStyles(application.Styles);
        }

        private void UpdateAllThemes()
        {
            foreach (var monitoredObject in monitoredObjects)
            {
                switch(monitoredObject)
                {
                    case Avalonia.Application:
                        ModifyStyles(((Avalonia.Application)monitoredObject).Styles);
                        break;
                    case Window:
                        ModifyStyles(((Window)monitoredObject).Styles);
                        break;
                    default:
                        break;
                }
            }
        }

        private void ModifyStyles(Styles styles)
        {
            // Drops every include whose source names either accent, so repeated calls swap the
            // theme instead of stacking it.
            styles.RemoveAll(styles.Where(s => s is StyleInclude && (((StyleInclude)s).Source.OriginalString.Contains(DARKTHEMENAME) || ((StyleInclude)s).Source.OriginalString.Contains(LIGHTTHEMENAME))).ToList());
            // Any setting other than Dark gets the light accent.
            var newTheme = Base.Settings.Instance.ApplicationTheme == Base.ApplicationTheme.Dark ? GenerateDarkTheme() : GenerateLightTheme();
            // Index 0 puts the accent first, so styles later in the collection can still override
            // it.
            styles.Insert(0, newTheme);
        }

        public void ToggleTheme()
        {
            // A value other than Dark or Light stays as it is, but is still saved and refreshed.
            switch (Base.Settings.Instance.ApplicationTheme)
            {
                case Base.ApplicationTheme.Dark:
                    Base.Settings.Instance.ApplicationTheme = Base.ApplicationTheme.Light;
                    break;
                case Base.ApplicationTheme.Light:
                    Base.Settings.Instance.ApplicationTheme = Base.ApplicationTheme.Dark;
                    break;
            }
            // The new choice is saved before any tracked object is restyled.
            Base.Settings.SaveSettings();
            OnThemeUpdated?.Invoke();
        }
    }
}
