/*
 * Collects a report type, name, email and description, then sends them along with diagnostic
 * files. The constructor preselects the type and fills in the description. ButtonSubmit_Click
 * validates the fields, gathers the attachments and the user data for the optional exception, and
 * submits the report. When submission returns a URL, it also creates a backlog card before closing
 * with OK.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Sends a bug report or feature request to the developer, with the dumped files (or a fresh
	/// dump) attached. Name, a valid email and a description are required.
	/// </summary>
	public class SubmitReport : Form
	{
		/// <summary>
		/// An empty or null folder means a new dump is made at submit time.
		/// </summary>
		private readonly string dumpedFilesFolder;
		/// <summary>
		/// May be null and is only passed to GetUserDataString.
		/// </summary>
		private readonly Exception relatedException;
		private readonly ComboBox comboBoxType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 200 };
		private readonly TextBox textBoxName = new TextBox { Location = new Point(90, 42), Width = 280 };
		private readonly TextBox textBoxEmail = new TextBox { Location = new Point(90, 72), Width = 280 };
		private readonly Label labelMessage = new Label { AutoSize = true, Location = new Point(12, 105) };
		private readonly TextBox textBoxDescription = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 125), Size = new Size(458, 150) };

		public SubmitReport(BugOrFeature type, string description, string dumpedFilesFolder, Exception relatedException = null)
		{
			this.dumpedFilesFolder = dumpedFilesFolder;
			this.relatedException = relatedException;

			Text = "Submit a Report";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(482, 320);

			comboBoxType.Items.AddRange(new object[] { "Bug Report", "Feature Request" });
			// The handler is attached before the index is set, so the prompt text is filled in on
			// first display.
			comboBoxType.SelectedIndexChanged += (sender, e) => labelMessage.Text = comboBoxType.SelectedIndex == (int)BugOrFeature.Bug
				? "Describe the bug and what you were doing when you encountered it" : "Describe the feature you would like to see";
			// The type is used as the item index, so the item order must match BugOrFeature.
			comboBoxType.SelectedIndex = (int)type;
			textBoxDescription.Text = description;
			var buttonSubmit = new Button { Text = "Submit", Location = new Point(314, 285) };
			buttonSubmit.Click += ButtonSubmit_Click;
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(395, 285) };
			Controls.AddRange(new Control[] { new Label { Text = "Type", AutoSize = true, Location = new Point(12, 15) }, comboBoxType, new Label { Text = "Name", AutoSize = true, Location = new Point(12, 45) }, textBoxName,
				new Label { Text = "Email", AutoSize = true, Location = new Point(12, 75) }, textBoxEmail, labelMessage, textBoxDescription, buttonSubmit, buttonCancel });
			CancelButton = buttonCancel;
		}

		private void ButtonSubmit_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(textBoxName.Text) || string.IsNullOrWhiteSpace(textBoxDescription.Text)
				|| !Regex.IsMatch(textBoxEmail.Text, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$"))
			{
				CommonBase.DialogManager.Show("Please check the fields and try again");
				return;
			}

			// The sending runs inside this block, which sets the cursor through Cursor.Current.
			using (new CursorScoped(cursor => Cursor.Current = cursor))
			{
				var type = (BugOrFeature)comboBoxType.SelectedIndex;
				// Uses the folder that was passed in when one is given. Otherwise it dumps fresh
				// files under "Report Files".
				var attachments = CommonBase.GetFilesFromFolder(string.IsNullOrEmpty(dumpedFilesFolder) ? ExceptionHandling.DumpFiles("Report Files") : dumpedFilesFolder);
				string subject = (type == BugOrFeature.Bug ? "Bug Report" : "Feature Request") + " by " + textBoxName.Text;
				// The body is the user data, a blank line, then the description, with each newline
				// turned into a "<br>" tag. A null result skips the backlog card.
				string ticketURL = FreshDesk.SubmitTicket(type, textBoxName.Text, textBoxEmail.Text, subject, (CommonBase.GetUserDataString(relatedException) + "\n\n" + textBoxDescription.Text).Replace("\n", "<br>"), attachments);
				if (ticketURL != null)
					LicensingServer.CreateTrelloBacklogCard(subject, textBoxDescription.Text + "\n\nFreshDesk: " + ticketURL).Wait();
			}
			// Reached even when submission returned null, so the dialog still closes with OK.
			DialogResult = DialogResult.OK;
		}
	}
}
