/*
 * Submits SubmitReport forms to the stub server and reads the filed tickets back from the server's
 * JSON data file. The first test covers validation, attachments taken from a folder or from a
 * fresh dump, and an unreachable address. The second test makes an error dialog's SendFiles answer
 * open the form while a dump runs on a worker thread, and checks that the crash files are
 * attached.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Base;
using Bulk_Edit_Calendar_Events;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Classic.Tests
{
	/// <summary>
	/// The bug/feature report form, which files a ticket with attachments on the stub server.
	/// </summary>
	public class ReportTests : ClassicTest
	{
		/// <summary>
		/// Parses the data file on every read, so each read sees every ticket filed so far, in the
		/// order they were stored.
		/// </summary>
		private JToken[] Tickets => JObject.Parse(File.ReadAllText(Server.DataFile))["tickets"].ToArray();

		private static void Fill(SubmitReport form, string email)
		{
			F<TextBox>(form, "textBoxName").Text = "Ada";
			F<TextBox>(form, "textBoxEmail").Text = email;
		}

		[Fact]
		public void Submit_StoresATicketWithItsAttachments()
		{
			string folder = Directory.CreateDirectory(Path.Combine(CommonBase.LogDirectory, Guid.NewGuid().ToString("N"))).FullName;
			File.WriteAllText(Path.Combine(folder, "a.log"), "log text");
			File.WriteAllText(Path.Combine(folder, "b.json"), "{}");
			var bug = new SubmitReport(BugOrFeature.Bug, "It broke", folder, new InvalidOperationException("boom"));
			// An invalid email makes submit show a message and file nothing.
			Fill(bug, "not an email");
			Click(bug, "ButtonSubmit_Click");
			Assert.Equal("Please check the fields and try again", Dialogs.Messages.Last());
			Assert.Empty(Tickets);
			Fill(bug, "ada@example.com");
			Click(bug, "ButtonSubmit_Click");
			Assert.Equal(DialogResult.OK, bug.DialogResult);

			// Without a folder, a fresh dump is attached.
			var feature = new SubmitReport(BugOrFeature.Feature, "Dark theme", "");
			Fill(feature, "ada@example.com");
			Click(feature, "ButtonSubmit_Click");

			// A server that cannot be reached files nothing, and the form still closes.
			Environment.SetEnvironmentVariable(ServiceAddress.EnvironmentVariable, "http://127.0.0.1:1");
			var unsent = new SubmitReport(BugOrFeature.Bug, "Offline", folder);
			Fill(unsent, "ada@example.com");
			Click(unsent, "ButtonSubmit_Click");
			Assert.Equal(DialogResult.OK, unsent.DialogResult);
			Environment.SetEnvironmentVariable(ServiceAddress.EnvironmentVariable, Server.BaseUrl);

			var tickets = Tickets;
			Assert.Equal("Bug Report by Ada", (string)tickets[0]["subject"]);
			// The description holds the exception message, followed by two breaks and the user's
			// text.
			Assert.Contains("Exception message: boom<br>", (string)tickets[0]["description"]);
			Assert.EndsWith("<br><br>It broke", (string)tickets[0]["description"]);
			Assert.Equal(new[] { "a.log", "b.json" }, tickets[0]["attachments"].Select(a => (string)a["name"]).OrderBy(n => n));
			Assert.Equal("Feature Request by Ada", (string)tickets[1]["subject"]);
			Assert.Contains("Settings.xml", tickets[1]["attachments"].Select(a => (string)a["name"]));
		}

		[Fact]
		public void ErrorDialog_SendFiles_OpensTheReport_WithTheCrashFiles()
		{
			// Only this test's window answers (every Main adds its handler).
			CommonBase.OpenSubmitReportDialog = null;
			Main.Dispose();
			Main = NewMain();
			Dialogs.Answer = BECEDialogResult.SendFiles;
			// Main answers "send files" with the report form, shown on the thread that reported.
			var dump = Task.Run(() => ExceptionHandling.DumpException(new InvalidOperationException("send me")));
			SubmitReport form = null;
			SettingsTests.WaitFor(() => (form = Application.OpenForms.OfType<SubmitReport>().FirstOrDefault()) != null && form.Visible);
			form.Invoke((MethodInvoker)(() =>
			{
				Fill(form, "ada@example.com");
				F<TextBox>(form, "textBoxDescription").Text = "Crashed";
				Click(form, "ButtonSubmit_Click");
			}));
			// The dump only finishes after the form is submitted, so a 20-second wait bounds the
			// test.
			Assert.True(dump.Wait(20000));
			Assert.Contains("Exception.json", Tickets.Single()["attachments"].Select(a => (string)a["name"]));
		}
	}
}
