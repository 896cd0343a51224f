using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class Updater : Window
    {
        public Updater()
        {
            this.InitializeComponent();
#if DEBUG
            this.AttachDevTools();
#endif
        }

        public Updater(UpdaterViewModel updaterViewModel) : this()
        {
            DataContext = updaterViewModel;
            updaterViewModel.CloseWindow = Close;
            Opened += (sender, args) => updaterViewModel.StartDownload();
        }

        void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
