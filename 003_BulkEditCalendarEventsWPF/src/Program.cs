using System;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Logging;
using Base;

namespace Bulk_Edit_Calendar_Events_WPF
{
    class Program
    {
        // Initialization code. Don't use any Avalonia, third-party APIs or any
        // SynchronizationContext-reliant code before AppMain is called: things aren't initialized
        // yet and stuff might break.
        public static void Main(string[] args)
        {
            try
            {
                // Hooked before anything else, so failures during the directory check or app
                // startup are still dumped.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

                // Directories must exist before the log path inside LogDirectory is set. The
                // timestamp, down to the second, gives each launch its own log file.
                CommonBase.CheckRequiredDirectoriesExist();
                Base.Logger.LogFilePath = System.IO.Path.Combine(CommonBase.LogDirectory, $"Log ({DateTime.Now:yyyy.MM.dd.HH.mm.ss}).log");
                BuildAvaloniaApp()
                    .StartWithClassicDesktopLifetime(args);
            }
            catch (Exception exc)
            {
                // An error on the UI thread ends the run here: it is dumped like any terminating
                // error, and its crash path saved, before Main returns and the process exits.
                CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(exc, true));
            }
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // The reported exception is an AggregateException, so its inner exception is preferred
            // as the task's real failure.
            ExceptionHandling.DumpException(e.Exception?.InnerException ?? e.Exception, true).Wait();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exc = e.ExceptionObject as Exception;

            // Only terminating exceptions are dumped. The crash file path is saved to settings so
            // it outlives the process.
            if (exc != null && e.IsTerminating)
            {
                string filePath = ExceptionHandling.DumpException(exc, !e.IsTerminating, null, e.IsTerminating).Result;
                if (e.IsTerminating)
                {
                    Settings.Instance.CrashPath = filePath;
                    Settings.SaveSettings();
                }
            }
        }

        // Avalonia configuration, don't remove; also used by visual designer.
        public static AppBuilder BuildAvaloniaApp()
            => AppBuilder.Configure<App>()
                .UsePlatformDetect()
                .LogToTrace(LogEventLevel.Warning)
                .With(new AvaloniaNativePlatformOptions {RenderingMode = new[] {AvaloniaNativeRenderingMode.Software}});
    }
}
