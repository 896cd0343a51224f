using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Downloads the new version's installer with a progress bar, starts it and exits. Settings
	/// remember the update, so the next start cleans up after it (Main.CheckForPreviousUpdate).
	/// </summary>
	public class Updater : Form
	{
		private readonly string updateUrl;
		private readonly string tempFilePath = Path.Combine(Path.GetTempPath(), "Bulk Edit Calendar Events setup.exe");
		private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 12), Size = new Size(360, 23) };

		public Updater(string updateUrl)
		{
			this.updateUrl = updateUrl;
			Settings.Instance.Updating = true;
			Settings.SaveSettings();
			if (File.Exists(tempFilePath))
				File.Delete(tempFilePath);

			Text = "Updating...";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(384, 47);
			Controls.Add(progressBar);
			Shown += (sender, e) => StartDownload();
		}

		private void StartDownload()
		{
			Logger.Log("Downloading new version... (" + updateUrl + ")", "StartDownload", true);
			var client = new WebClient();
			client.DownloadProgressChanged += WebClient_DownloadProgressChanged;
			client.DownloadFileCompleted += WebClient_DownloadFileCompleted;
			client.DownloadFileAsync(new Uri(updateUrl), tempFilePath);
		}

		private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// Without a known size the bar just shows activity.
			if (e.TotalBytesToReceive < 1)
			{
				progressBar.Style = ProgressBarStyle.Marquee;
				return;
			}
			progressBar.Value = e.ProgressPercentage;
			Text = $"Updating... ({e.ProgressPercentage}%)";
		}

		private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				// The download failed or was cancelled: nothing is started, the error is reported
				// as any other and the program goes on.
				ExceptionHandling.DumpException(e.Error);
				Close();
				return;
			}
			Logger.Log("Successfully downloaded to " + tempFilePath, nameof(Updater), true);
			Logger.Log("Launching new version...", nameof(Updater), true);
			try
			{
				Process.Start(tempFilePath);
			}
			catch (Win32Exception ex)
			{
				// The installer cannot start (e.g. under mono): the error is reported as any other
				// and the program goes on.
				ExceptionHandling.DumpException(ex);
				Close();
				return;
			}
			Logger.Log("Exiting current version...", nameof(Updater), true);
			Environment.Exit(0);
		}
	}
}
