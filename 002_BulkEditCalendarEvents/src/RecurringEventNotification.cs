/*
 * Asks for confirmation before recurring events are edited, with wording chosen by the
 * EditRecurringAsOneEvent setting. The caller reads the choice from the dialog result: Continue
 * gives OK, and Cancel gives Cancel. When the dialog closes, the "Don't show again" box can switch
 * the alert off in the saved settings.
 */
using System.Drawing;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Warns that recurring events are about to be edited and says what the "edit recurring events
	/// as a single event" setting will do. Cancel (or closing) aborts the edit.
	/// </summary>
	public class RecurringEventNotification : Form
	{
		public RecurringEventNotification()
		{
			Text = "About to edit recurring events";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(440, 170);

			// The setting is read once, when the dialog is built. A later change to it does not
			// alter the text.
			string message = Settings.Instance.EditRecurringAsOneEvent
				? "One or more of the events you have selected for editing is a recurring event. The setting for \"Edit recurring events as a single event\" is turned on. This means that editing one instance of a recurring event will edit all of them. Do you want to continue or cancel?"
				: "One or more of the events you have selected for editing is a recurring event. The setting for \"Edit recurring events as a single event\" is turned off. This means that the instances of the recurring event you have selected will be broken off into their own events and disconnected from the series. Do you want to continue or cancel?";
			var dontShowAgain = new CheckBox { Text = "Don't show again", AutoSize = true, Location = new Point(12, 135) };
			// Both buttons close the dialog through their DialogResult, so no click handlers are
			// needed.
			var buttonContinue = new Button { Text = "Continue", DialogResult = DialogResult.OK, Location = new Point(265, 132) };
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(350, 132) };
			Controls.AddRange(new Control[] { new Label { Text = message, Location = new Point(12, 12), Size = new Size(416, 110) }, dontShowAgain, buttonContinue, buttonCancel });
			AcceptButton = buttonContinue;
			CancelButton = buttonCancel;

			// Runs on every close, including Cancel. Checking "Don't show again" therefore turns
			// the alert off whichever button was used.
			FormClosed += (sender, e) =>
			{
				if (dontShowAgain.Checked)
				{
					Settings.Instance.ShowRecurringEventEditAlert = false;
					// Saved immediately, so the choice survives even if the edit is cancelled.
					Settings.SaveSettings();
				}
			};
		}
	}
}
