/*
 * Keeps the Avalonia application's light or dark theme variant in step with the saved application
 * theme setting. MonitorTheme records a window or the application in a list and applies the
 * current setting at once. ToggleTheme flips the setting, saves it and invokes the static
 * OnThemeUpdated action. Each constructed manager subscribes to that action, so every registered
 * object is refreshed.
 */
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
        private static ThemeManager instance;

        private List<Avalonia.AvaloniaObject> monitoredObjects = new List<Avalonia.AvaloniaObject>();

        /// <summary>
        /// Static, so one delegate is shared by all ThemeManager instances, and each constructor
        /// adds another UpdateAllThemes handler to it.
        /// </summary>
        public static Action OnThemeUpdated { get; set; }

        #region Properties
        /// <summary>
        /// Gets the ThemeManager singleton instance.
        /// </summary>
        public static ThemeManager Instance
        {
            get
            {
                // Created lazily on first read, unless a value was assigned through the setter
                // beforehand.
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
            OnThemeUpdated += UpdateAllThemes;
        }

        public void MonitorTheme(Avalonia.Controls.Window window)
        {
            // Adding the same window twice only repeats the refresh, because ModifyStyles sets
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
                // Only Application and Window objects are ever added by MonitorTheme; any other
                // type falls to the default case and is skipped.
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
            // The Fluent theme's variant is set on the application, and every window inherits it.
            // Any setting other than Dark gets the light variant.
            Avalonia.Application.Current.RequestedThemeVariant = Base.Settings.Instance.ApplicationTheme == Base.ApplicationTheme.Dark ? ThemeVariant.Dark : ThemeVariant.Light;
        }

        public void ToggleTheme()
        {
            // A theme value other than Dark or Light is left as it is, but the settings are still
            // saved and the update still fires.
            switch (Base.Settings.Instance.ApplicationTheme)
            {
                case Base.ApplicationTheme.Dark:
                    Base.Settings.Instance.ApplicationTheme = Base.ApplicationTheme.Light;
                    break;
                case Base.ApplicationTheme.Light:
                    Base.Settings.Instance.ApplicationTheme = Base.ApplicationTheme.Dark;
                    break;
            }
            Base.Settings.SaveSettings();
            // The action is null when no ThemeManager has been constructed, and then nothing is
            // refreshed.
            OnThemeUpdated?.Invoke();
        }
    }
}
