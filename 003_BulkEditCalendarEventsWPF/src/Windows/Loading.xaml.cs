/*
 * Keeps at most one static loading window: ShowLoadingScreen creates and shows it if none exists,
 * and CloseLoadingScreen closes it and clears the reference so it can be shown again. The window
 * binds to itself to supply its animated image stream.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Platform;
using AvaloniaGif;
using System.IO;
using System.Runtime.InteropServices;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class Loading : Window
    {
        private static Loading loading;

        public Loading()
        {
            InitializeComponent();
            // Brought to the front each time it is activated.
            Activated += (object sender, System.EventArgs args) => Topmost = true;
            DataContext = this;

            // Fixed smaller size on macOS only.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                Width = 350;
                Height = 200;
            }
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Each read opens a new stream on the embedded GIF asset.
        /// </summary>
        public Stream GifStream
        {
            get
            {
                return AssetLoader.Open(new System.Uri("avares://Bulk Edit Calendar Events_WPF/Resources/calendarloading.gif"), null);
            }
        }

        public static void ShowLoadingScreen()
        {
            if (loading != null) return;

            loading = new Loading();
            loading.Show();
        }

        public static void CloseLoadingScreen()
        {
            loading?.Close();
            loading = null;
        }
    }
}
