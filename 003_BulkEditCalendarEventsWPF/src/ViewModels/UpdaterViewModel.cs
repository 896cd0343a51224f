/*
 * Downloads a new installer and hands control to it. The constructor saves an update-in-progress
 * flag to the settings, picks a temp file name by platform and removes any leftover file at that
 * path. StartDownload begins an asynchronous download whose progress events drive the bound Title,
 * Progress and Indeterminate values. When the download completes, the installer is launched and
 * the process exits. A failed or cancelled download instead closes the window and reports the
 * error.
 */
using System;
using System.ComponentModel;
using Avalonia.Media;
using Base;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class UpdaterViewModel : BaseViewModel
    {
        readonly string updateUrl;
        readonly string tempFilePath;
        string title = "Updating...";
        int progress = 0;
        bool indeterminate = false;
        public UpdaterViewModel(string updateUrl)
        {
            // The flag is saved to disk before anything is downloaded.
            Settings.Instance.Updating = true;
            Settings.SaveSettings();

            this.updateUrl = updateUrl;
            // Any platform other than Windows gets the disk image name.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bulk Edit Calendar Events setup.exe");
            }
            else
            {
                tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bulk Edit Calendar Events.dmg");
            }
            // Removing a leftover file means the download starts from an empty target.
            if (System.IO.File.Exists(tempFilePath))
            {
                System.IO.File.Delete(tempFilePath);
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                FirePropertyChanged(nameof(Title));
            }
        }

        public int Progress
        {
            get
            {
                return progress;
            }
            set
            {
                progress = value;
                FirePropertyChanged(nameof(Progress));
            }
        }

        public bool Indeterminate
        {
            get
            {
                return indeterminate;
            }
            set
            {
                indeterminate = value;
                FirePropertyChanged(nameof(Indeterminate));
            }
        }

        /// <summary>
        /// Set by the view; closes the window when the download fails.
        /// </summary>
        public Action CloseWindow { get; set; }

        public void StartDownload()
        {
            Logger.Log("Downloading new version... (" + updateUrl + ")", "StartDownload", true);
            // The handlers are attached before the download starts, so no progress or completion
            // event is missed.
            System.Net.WebClient c = new System.Net.WebClient();
            c.DownloadProgressChanged += WebClient_DownloadProgressChanged;
            c.DownloadFileCompleted += WebClient_DownloadFileCompleted;
            c.DownloadFileAsync(new Uri(updateUrl), tempFilePath);
        }

        private void WebClient_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // Without a known length the total is not positive, so the bar switches to
            // indeterminate and the percent values are left as they were.
            if (e.TotalBytesToReceive < 1)
            {
                Indeterminate = true;
                return;
            }
            // For example, 512 of 1024 bytes gives 50 and the title Updating... (50%).
            Progress = e.ProgressPercentage;
            Title = $"Updating... ({e.ProgressPercentage}%)";
        }

        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // The download failed or was cancelled: nothing is launched, the error is reported
                // as any other and the program goes on.
                CloseWindow?.Invoke();
                ExceptionHandling.DumpException(e.Error);
                return;
            }
            Logger.Log("Successfully downloaded to " + tempFilePath, "Updater", true);
            Logger.Log("Launching new version...", "Updater", true);
            // Windows runs the installer directly; macOS mounts the image with hdiutil and waits
            // three seconds before exiting; other platforms launch nothing but still exit.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                System.Diagnostics.Process.Start(tempFilePath);
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
            {
                System.Diagnostics.Process.Start("/usr/bin/hdiutil", "attach \"" + tempFilePath + "\"");
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(3));
            }
            Logger.Log("Exiting current version...", "Updater", true);
            System.Environment.Exit(0);
        }
    }
}
