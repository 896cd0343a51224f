using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Base;
using Bulk_Edit_Calendar_Events;
using Google.Apis.Calendar.v3.Data;
using Tests.Shared;
using Xunit;

// The tests share Settings.Instance, the Google helper and one display: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Classic.Tests
{
	/// <summary>
	/// Answers every dialog at once with Answer and keeps the messages, so no window blocks a test.
	/// </summary>
	public class FakeDialogs : IDialogManager
	{
		public readonly List<string> Messages = new List<string>();

		public BECEDialogResult Answer = BECEDialogResult.Yes;

		private Task<BECEDialogResult> Answered(string message)
		{
			Messages.Add(message);
			return Task.FromResult(Answer);
		}

		public Task<BECEDialogResult> Show(string message) => Answered(message);

		public Task<BECEDialogResult> Show(string title, string message, string button1text = "OK", BECEDialogResult button1Result = BECEDialogResult.OkYes, string button2text = "", BECEDialogResult button2Result = BECEDialogResult.CancelNo) => Answered(message);

		public Task<BECEDialogResult> Show(string title, string message, BECEDialogButtons buttons) => Answered(message);

		public Task<BECEDialogResult> Show(ShowDialogArgs args) => Answered(args.Message);
	}

	/// <summary>
	/// A classic main window on a fresh settings folder, run against its own stub server. The
	/// window is never shown: its handlers are called as the controls would call them.
	/// </summary>
	public abstract class ClassicTest : IDisposable
	{
		/// <summary>
		/// CommonBase fixes its folders from HOME when first touched.
		/// </summary>
		static ClassicTest()
		{
			var home = Path.Combine(Path.GetTempPath(), "bece-classic-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("HOME", home);
			// The sample calendar's zone, so times of day read as in the data.
			Environment.SetEnvironmentVariable("TZ", "America/New_York");
			TimeZoneInfo.ClearCachedData();
			CommonBase.CheckRequiredDirectoriesExist();
			// No newer version on the server, so no updater window.
			CommonBase.ApplicationVersion = new VersionInfo("9.9");
		}

		protected readonly StubServerProcess Server = new StubServerProcess();

		protected readonly FakeDialogs Dialogs = new FakeDialogs();

		protected Main Main;

		protected ClassicTest()
		{
			// Each test starts from the default settings.
			File.Delete(Path.Combine(CommonBase.UserSettings, "Settings.xml"));
			Settings.ReadSettings();
			// The remembered tab values are shared objects that outlive a Settings instance.
			Settings.Instance.ModalSearch.UseModalSearch = Settings.Instance.ModalFilter.UseModalFilter = Settings.Instance.ModalEditor.UseModalEditor = false;
			Settings.Instance.ShowDonationWindow = false;
			Settings.Instance.ShowRecurringEventEditAlert = false;
			Settings.OnSettingsUpdated = null;
			CommonBase.DialogManager = Dialogs;
			Main = NewMain();
		}

		protected static Main NewMain()
		{
			var main = new Main();
			// The progress bar is set through Invoke, which needs a handle.
			Assert.NotEqual(IntPtr.Zero, main.Handle);
			return main;
		}

		public void Dispose()
		{
			Main.Dispose();
			Server.Dispose();
		}

		protected static T F<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

		/// <summary>
		/// Calls a form's event handler as its control would.
		/// </summary>
		protected static void Click(object form, string handler, EventArgs e = null) =>
			form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(form, new object[] { null, e });

		protected static void Pick(ComboBox box, string text)
		{
			box.SelectedIndex = box.Items.IndexOf(text);
			Assert.True(box.SelectedIndex >= 0, text);
		}

		protected EditorControls Editor => Main.editorControls;

		protected CheckedListBox EventList => F<CheckedListBox>(Main, "checkedListBoxEvents");

		protected List<string> Listed => EventList.Items.Cast<Event>().Select(e => e.Summary).ToList();

		protected List<string> Checked => EventList.CheckedItems.Cast<Event>().Select(e => e.Summary).ToList();

		/// <summary>
		/// Get Calendars, choose the calendar and search it with no criteria.
		/// </summary>
		protected void Connect(string calendar = "user@example.com")
		{
			Click(Main, "buttonGetCalendars_Click");
			Main.comboBoxCalendarSelector.SelectedItem = Main.comboBoxCalendarSelector.Items.Cast<CalendarListEntry>().Single(c => c.Summary == calendar);
			Main.checkBoxSearchQuery.Checked = false;
			Click(Main, "buttonGetEvents_Click");
		}

		/// <summary>
		/// Checks the listed events whose title matches, through the Filter tab.
		/// </summary>
		protected void Filter(string title)
		{
			Main.textBoxTitleFilter.Text = title;
			Click(Main, "buttonApplyFilter_Click");
		}

		protected static Event Get(string id, string calendar = "user@example.com") => GCalAPIHelper.Instance.GetEvent(id, calendar);

		protected List<Event> Find(string query, string calendar = "user@example.com") =>
			GCalAPIHelper.Instance.ListEvents(calendar, null, null, query, 100).Items.ToList();
	}
}
