using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Splash shown while the licence is checked. The main thread is blocked meanwhile, so the
	/// splash runs its own message loop on its own thread.
	/// </summary>
	public class Loading : Form
	{
		private static Loading loading;

		public Loading()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			Size = new Size(350, 120);
			BackColor = Color.White;
			Controls.Add(new Label { Text = "Bulk Edit Calendar Events\n\nLoading...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 12f) });
		}

		public static void ShowLoadingScreen()
		{
			if (loading != null) return;
			loading = new Loading();
			var form = loading;
			var thread = new Thread(() => Application.Run(form)) { IsBackground = true };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>
		/// Safe from any thread; does nothing when no splash is shown.
		/// </summary>
		public static void CloseForm()
		{
			var form = loading;
			loading = null;
			if (form == null) return;
			// The splash thread may not have created the window yet; it closes as soon as it shows.
			form.Shown += (sender, args) => form.Close();
			if (form.IsHandleCreated)
				form.BeginInvoke((MethodInvoker)form.Close);
		}
	}
}
