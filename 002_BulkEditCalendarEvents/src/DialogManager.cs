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
			return Task.FromResult(ShowDialog(args));
		}

		private BECEDialogResult ShowDialog(ShowDialogArgs args)
		{
			var result = BECEDialogResult.None;
			using (var dialog = new Form { Text = args.Title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(10) })
			{
				var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
				layout.Controls.Add(new Label { Text = args.Message, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 10) });
				var dontShowAgain = new CheckBox { Text = "Don't show again", AutoSize = true, Visible = args.IsDontShowAgainVisible };
				layout.Controls.Add(dontShowAgain);
				var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Anchor = AnchorStyles.Right };
				var button1 = new Button { Text = args.Button1Text, AutoSize = true };
				button1.Click += (sender, e) => { result = args.Button1Result; dialog.Close(); };
				// An empty second text means a one-button dialog.
				var button2 = new Button { Text = args.Button2Text, AutoSize = true, Visible = !string.IsNullOrEmpty(args.Button2Text) };
				button2.Click += (sender, e) => { result = args.Button2Result; dialog.Close(); };
				buttons.Controls.Add(button2);
				buttons.Controls.Add(button1);
				layout.Controls.Add(buttons);
				dialog.Controls.Add(layout);
				dialog.AcceptButton = button1;
				dialog.ShowDialog(owner.IsHandleCreated && !owner.InvokeRequired && owner.Visible ? owner : null);
				if (args.IsDontShowAgainVisible)
					args.DontShowAgainSet?.Invoke(dontShowAgain.Checked);
			}
			return result;
		}
	}
}
