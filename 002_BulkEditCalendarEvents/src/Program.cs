/*
 * Sets up a timestamped log, reads settings, and then either starts the separate _WPF executable
 * or runs the Windows Forms main window. Settings must be read before the WPF preference is
 * checked. The main form must exist before the dialog manager is built and the license check runs.
 * Unhandled exceptions from the UI thread and from other threads go to a shared dump routine.
 */
using Base;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			CommonBase.IsNewUI = false;

			bool directoriesExist = CommonBase.CheckRequiredDirectoriesExist();

			// Setup logging.
			Logger.LogFilePath = Path.Combine(CommonBase.LogDirectory, $"Log ({DateTime.Now:yyyy.MM.dd.HH.mm.ss}).log");
			Logger.LogContents = "";
			Logger.Log($"Program initializing... (v{CommonBase.ApplicationVersion})", "Main", true);

			// Load settings.
			Logger.Log("Reading settings...", "Main", true);
			Settings.ReadSettings();
			Logger.Log("Successfully read settings", "Main", true);
			// When the required directories were missing at startup, the WPF preference is forced
			// on and saved, so this run relaunches as WPF.
			if (!directoriesExist)
			{
				Settings.Instance.PreferWPF = true;
				Settings.SaveSettings();
			}

			// With a debugger attached, the WinForms window always runs.
			if (Settings.Instance.PreferWPF && !Debugger.IsAttached)
			{
				Process.Start(Application.ExecutablePath.Replace(".exe", "_WPF.exe"));
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += Application_ThreadException;
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			Main main = new Main();
			CommonBase.DialogManager = new DialogManager(main);

			// Check for licensing if they have entered in a key.
			if (!string.IsNullOrEmpty(Settings.Instance.LicenseKey))
			{
				Loading.ShowLoadingScreen();
				// Result blocks this thread until the licensing call completes, while the loading
				// screen shows.
				ProgramMode mode = LicensingServer.GetLicenseMode(Settings.Instance.LicenseKey, true).Result;
			}

			main.Show();
			main.TopMost = true;
			main.TopMost = false;

			Application.Run(main);
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// Wait holds the handler until the dump finishes, which matters when IsTerminating is
			// true.
			if (e.ExceptionObject is Exception) ExceptionHandling.DumpException(e.ExceptionObject as Exception, true, null, e.IsTerminating).Wait();
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			ExceptionHandling.DumpException(e.Exception).Wait();
		}
	}
}
