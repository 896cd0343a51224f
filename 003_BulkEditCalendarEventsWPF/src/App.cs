/*
 * Starts the Avalonia application and brings up its main window. Initialize loads the XAML and,
 * outside the designer, sets the new-UI flag, reads settings and starts theme monitoring. Once the
 * framework is ready on a classic desktop lifetime, a dialog manager and a loading screen are set
 * up. A background task then checks the internet connection and, if a license key is stored, waits
 * for the license lookup. Either way, the main window is built and shown on the UI thread.
 */
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;
using Base;
using Avalonia.Threading;
using Settings = Base.Settings;

namespace Bulk_Edit_Calendar_Events_WPF
{
    public class App : Application
    {
        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
            // The XAML load above runs in the designer too, so the previewer still gets its
            // styles; the settings read and theme monitoring are skipped there.
            if (!Avalonia.Controls.Design.IsDesignMode)
            {
                CommonBase.IsNewUI = true;

                Logger.Log("Reading settings...", nameof(Initialize));
                // Settings are read here, before OnFrameworkInitializationCompleted, because the
                // startup task later reads Settings.Instance.LicenseKey.
                Settings.ReadSettings();
                Logger.Log("Successfully read settings", nameof(Initialize));

                ThemeManager.Instance.MonitorTheme(this);
            }
        }

        public override void OnFrameworkInitializationCompleted()
        {
            var lifetime = ApplicationLifetime;

            if (lifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                // Constructed with null because no main window exists yet at this point.
                CommonBase.DialogManager = new DialogManager(null);
                Loading.ShowLoadingScreen();

                // Runs on the thread pool so the connection check and license lookup do not block
                // the UI thread while the loading screen shows.
                Task.Run(() =>
                {
                    // The property is read only to evaluate it; its value is discarded.
                    _ = CommonBase.HasValidInternetConnection;

                    if (!string.IsNullOrEmpty(Settings.Instance.LicenseKey))
                    {
                        // With a key, the window appears only after the lookup task completes,
                        // inside its continuation.
                        LicensingServer.GetLicenseModeAsync(Settings.Instance.LicenseKey, true).ContinueWith(t =>
                        {
                            var programMode = t.Result;

                            // The continuation runs off the UI thread, so window creation is
                            // posted to the dispatcher.
                            Dispatcher.UIThread.InvokeAsync(() =>
                            {
                                desktop.MainWindow = new MainWindow(new BECEViewModel());
                                desktop.MainWindow.Show();
                            }, DispatcherPriority.Normal);
                        });
                    }
                    else
                    {
                        // Without a key there is no lookup, so the window is posted straight away.
                        Dispatcher.UIThread.InvokeAsync(() =>
                        {
                            desktop.MainWindow = new MainWindow(new BECEViewModel());
                            desktop.MainWindow.Show();
                        }, DispatcherPriority.Normal);
                    }
                });
            }

            base.OnFrameworkInitializationCompleted();
        }
    }
}
