/*
 * Checks the Settings window by changing every option, saving, and confirming that both the
 * running program and the reloaded Settings.xml reflect the changes. It also runs the update check
 * through a captured updater callback, the donation window's opt-out, and a licence-key start
 * behind the loading screen. WaitFor pumps window messages so that forms on this thread and
 * background work can make progress while a test waits.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Base;
using Bulk_Edit_Calendar_Events;
using Xunit;

namespace Classic.Tests
{
	/// <summary>
	/// The Settings window, updates, the donation window and the licence-key start.
	/// </summary>
	public class SettingsTests : ClassicTest
	{
		/// <summary>
		/// Pumps this thread's messages until done() holds (at most 20 s).
		/// </summary>
		internal static void WaitFor(Func<bool> done)
		{
			// 400 rounds of 50 ms give the 20-second limit. The final assert fails the test if the
			// condition never became true.
			for (int i = 0; !done() && i < 400; i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(done());
		}

		[Fact]
		public void Save_WritesEveryOptionToSettingsXml_AndTheProgramActsOnIt()
		{
			var window = new SettingsWindow();
			var fields = F<ListBox>(window, "listBoxEventTooltip");
			// Removing Date and inserting Id at the front means the saved list is Id followed by
			// the remaining default fields.
			fields.SelectedIndex = fields.Items.IndexOf("Date");
			Click(window, "pictureBoxRemoveToolTipItem_Click");
			fields.Items.Insert(0, "Id");
			// The preview shows the unsaved fields in their order.
			Click(window, "pictureBox1_MouseHover");
			Assert.StartsWith("Id: 1234567890", F<ToolTip>(window, "toolTip1").GetToolTip(F<PictureBox>(window, "pictureBox1")));
			foreach (string box in new[] { "checkBoxSendNotifications", "checkBoxClearEditor", "checkBoxShowCreatorTab", "checkBoxContinuouslyLog", "checkBoxEditRecurring",
				"checkBoxBusinessDays", "checkBoxUseRegex", "checkBoxTriggerDefaultButtonWithEnter", "checkBoxAdjustRecurrenceEnd" })
				F<CheckBox>(window, box).Checked ^= true;
			Pick(F<ComboBox>(window, "comboBoxDefaultTimeZone"), "Computer");
			Pick(F<ComboBox>(window, "comboBoxMinCalendarAccess"), "Reader");
			F<NumericUpDown>(window, "numericUpDownMaxRetries").Value = 7;
			Click(window, "buttonSave_Click");

			Assert.False(F<TabControl>(Main, "tabControl").TabPages.Contains(F<TabPage>(Main, "tabPageCreator")));
			// A retry limit of 7 appears as a maximum backoff of 7000.
			Assert.Equal(7000, GCalAPIHelper.Instance.MaximumBackoffDuration);
			// With continuous logging on and a log file path set, Log writes straight to the file.
			// Clearing the path afterwards keeps later tests from writing to it.
			Logger.LogFilePath = Path.Combine(CommonBase.LogDirectory, "continuous.log");
			Logger.Log("written at once");
			Logger.LogFilePath = null;
			Assert.Contains("written at once", File.ReadAllText(Path.Combine(CommonBase.LogDirectory, "continuous.log")));

			Settings.ReadSettings();
			var s = Settings.Instance;
			Assert.Equal(new[] { "Id", "Title", "Location", "Description" }, s.ToolTipVariables);
			Assert.Equal(new[] { true, true, false, true, true, true, true, false, true }, new[] { s.SendNotifications, s.ClearEditorAfterEditing, s.ShowCreatorTab,
				s.ContinuouslyLog, s.EditRecurringAsOneEvent, s.MoveDaysByBusinessDays, s.UseRegexAsPatternReplace, s.TriggerDefaultButtonWithEnter, s.AdjustRecurrenceEndWithEventMove });
			Assert.Equal(TimeZoneSource.Local, s.DefaultTimeZoneSource);
			Assert.Equal(CalendarAccessRole.Reader, s.MinCalendarAccess);
			Assert.Equal(7, s.MaxRetries);
			// A fresh window shows "Computer" again for the saved Local source.
			Assert.Equal("Computer", F<ComboBox>(new SettingsWindow(), "comboBoxDefaultTimeZone").SelectedItem);
		}

		[Fact]
		public void CheckForUpdate_DownloadsThroughTheUpdater_WhichEndsWithTheErrorWhenNoInstallerStarts()
		{
			string url = null;
			// The updater callback only records the URL. The version is lowered to 6.0 so the
			// server's 6.1 counts as newer, and the finally block restores it even if the check
			// fails.
			CommonBase.RunUpdater = u => url = u;
			var version = CommonBase.ApplicationVersion;
			CommonBase.ApplicationVersion = new VersionInfo("6.0");
			try
			{
				Click(new SettingsWindow(), "buttonCheckUpdate_Click");
				WaitFor(() => url != null);
			}
			finally
			{
				CommonBase.ApplicationVersion = version;
			}
			Assert.Equal(Server.BaseUrl + "/downloads/BulkEditCalendarEvents-6.1.zip", url);

			// Creating the Updater sets the Updating flag. The downloaded setup file must match
			// the server's bytes exactly.
			var updater = new Updater(url);
			Assert.True(Settings.Instance.Updating);
			updater.Show();
			// Under mono the downloaded file cannot start: the error is reported and the window closes.
			WaitFor(() => updater.IsDisposed && Dialogs.Messages.Any(m => m.Contains("Crash files located at")));
			Assert.Equal(new System.Net.WebClient().DownloadData(url), File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "Bulk Edit Calendar Events setup.exe")));
		}

		[Fact]
		public void Donation_DontShowAgain_IsSaved()
		{
			// Closing the window with its one checkbox ticked saves ShowDonationWindow as false,
			// and the reload shows it.
			Settings.Instance.ShowDonationWindow = true;
			var window = new DonationWindow();
			window.Show();
			window.Controls.OfType<CheckBox>().Single().Checked = true;
			window.Close();
			Settings.ReadSettings();
			Assert.False(Settings.Instance.ShowDonationWindow);
		}

		[Fact]
		public void LicenceKeyStart_ShowsTheLoadingScreen_LicenceIsRefused_ProgramGoesOn()
		{
			Loading.ShowLoadingScreen();
			// The splash form is read from the private static field "loading". WaitFor keeps
			// pumping until the form is shown.
			var splash = (Form)typeof(Loading).GetField("loading", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			WaitFor(() => splash.IsHandleCreated && splash.Visible);
			// The stub server does not recognise the key, so the mode is Free and the reason is
			// logged. CloseForm then disposes the splash.
			Assert.Equal(ProgramMode.Free, LicensingServer.GetLicenseMode("ABCD-1234-EFGH", true).Result);
			Assert.Contains("License check: Free (License key not recognised)", Logger.LogContents);
			Loading.CloseForm();
			WaitFor(() => splash.IsDisposed);
		}
	}
}
