using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Message boxes for the shared code. Callers block on the returned task, so every Show waits
	/// for the answer and returns a completed task. A call from another thread shows its dialog on
	/// that thread without an owner: the owner's thread may itself be blocked waiting for the caller
	/// (ExceptionHandling.DumpException(...).Wait() on the UI thread), so marshalling there would
	/// never return.
	/// </summary>
	public class DialogManager : IDialogManager
	{
		private readonly Form owner;

		public DialogManager(Form owner)
		{
			this.owner = owner;
		}

		public Task<BECEDialogResult> Show(string message)
		{
			return Show("", message, "OK", BECEDialogResult.OK);
		}

		public Task<BECEDialogResult> Show(string title, string message, string button1text = "OK", BECEDialogResult button1Result = BECEDialogResult.OkYes, string button2text = "", BECEDialogResult button2Result = BECEDialogResult.CancelNo)
		{
			return Show(new ShowDialogArgs { Title = title, Message = message, Button1Text = button1text, Button1Result = button1Result, Button2Text = button2text, Button2Result = button2Result });
		}

		public Task<BECEDialogResult> Show(string title, string message, BECEDialogButtons buttons)
		{
			if (buttons == BECEDialogButtons.OkCancel)
				return Show(title, message, "OK", BECEDialogResult.OkYes, "Cancel", BECEDialogResult.CancelNo);
			return Show(title, message, "Yes", BECEDialogResult.Yes, "No", BECEDialogResult.No);
		}

		public Task<BECEDialogResult> Show(ShowDialogArgs args)
		{
			var result = BECEDialogResult.None;
			using (var dialog = new Form { Text = args.Title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent })
			{
				var textSize = TextRenderer.MeasureText(args.Message ?? "", dialog.Font, new Size(400, 0), TextFormatFlags.WordBreak);
				var label = new Label { Text = args.Message, UseMnemonic = false, Location = new Point(12, 12), Size = new Size(Math.Max(textSize.Width, 220), textSize.Height) };
				int y = label.Bottom + 12;
				var dontShowAgain = new CheckBox { Text = "Don't show again", AutoSize = true, Location = new Point(12, y), Visible = args.IsDontShowAgainVisible };
				if (args.IsDontShowAgainVisible) y += 28;
				int right = label.Right;
				// An empty second text means a one-button dialog.
				var button2 = NewButton(args.Button2Text, ref right, y, !string.IsNullOrEmpty(args.Button2Text));
				button2.Click += (sender, e) => { result = args.Button2Result; dialog.Close(); };
				var button1 = NewButton(args.Button1Text, ref right, y, true);
				button1.Click += (sender, e) => { result = args.Button1Result; dialog.Close(); };
				dialog.Controls.AddRange(new Control[] { label, dontShowAgain, button1, button2 });
				dialog.ClientSize = new Size(label.Right + 12, y + 35);
				dialog.AcceptButton = button1;
				dialog.ShowDialog(owner.IsHandleCreated && !owner.InvokeRequired && owner.Visible ? owner : null);
				if (args.IsDontShowAgainVisible)
					args.DontShowAgainSet?.Invoke(dontShowAgain.Checked);
			}
			return Task.FromResult(result);
		}

		/// <summary>
		/// A button right-aligned at <paramref name="right"/>, which then moves left past it.
		/// </summary>
		private static Button NewButton(string text, ref int right, int y, bool visible)
		{
			var button = new Button { Text = text, Visible = visible, Size = new Size(Math.Max(75, TextRenderer.MeasureText(text ?? "", SystemFonts.DefaultFont).Width + 20), 25) };
			button.Location = new Point(right - button.Width, y);
			if (visible) right -= button.Width + 6;
			return button;
		}
	}
}
