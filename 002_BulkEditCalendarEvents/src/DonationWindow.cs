/*
 * A fixed-size window with a message, two donation links, a "don't show again" box and a Close
 * button. The box starts from Settings.Instance.ShowDonationWindow and is written back in the
 * FormClosed handler, so closing by the button, by Escape, by the title bar or by a link saves it
 * each time.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Asks for a donation. The "don't show again" choice is saved however the window is closed.
	/// It uses no dialog manager, because it can open before Program sets one.
	/// </summary>
	public class DonationWindow : Form
	{
		public DonationWindow()
		{
			Text = "Support Bulk Edit Calendar Events";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(400, 175);

			var payPal = new LinkLabel { Text = "Donate with PayPal", AutoSize = true, Location = new Point(12, 75) };
			payPal.LinkClicked += (sender, e) => OpenLink("https://www.paypal.com/biz/fund?id=YOUR_PAYPAL_FUND_ID");
			var koFi = new LinkLabel { Text = "Buy me a coffee on Ko-fi", AutoSize = true, Location = new Point(12, 100) };
			koFi.LinkClicked += (sender, e) => OpenLink("http://ko-fi.com/zenvolia");
			// Checked means the window should not appear again, the opposite of the stored flag.
			var dontShowAgain = new CheckBox { Text = "Don't show again", AutoSize = true, Location = new Point(12, 140), Checked = !Settings.Instance.ShowDonationWindow };
			var buttonClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(313, 137) };
			Controls.AddRange(new Control[] { new Label { Text = "If Bulk Edit Calendar Events saves you time, please consider a donation to support its development.", Location = new Point(12, 12), Size = new Size(376, 55) },
				payPal, koFi, dontShowAgain, buttonClose });
			CancelButton = buttonClose;

			FormClosed += (sender, e) =>
			{
				Settings.Instance.ShowDonationWindow = !dontShowAgain.Checked;
				Settings.SaveSettings();
			};
		}

		private void OpenLink(string url)
		{
			// Opening a link also closes the window, which runs the FormClosed handler and saves
			// the box's state.
			Process.Start(url);
			Close();
		}
	}
}
