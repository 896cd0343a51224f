using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class Settings : Window
    {
        public Settings()
        {
            this.InitializeComponent();
#if DEBUG
            this.AttachDevTools();
#endif
        }

        public Settings(SettingsViewModel settingsViewModel) : this()
        {
            DataContext = settingsViewModel;
            var dialogManager = Base.CommonBase.DialogManager as DialogManager;
            var previousParent = dialogManager.Parent;
            dialogManager.Parent = this;
            Closing += (sender, args) => dialogManager.Parent = previousParent;
            settingsViewModel.CloseDialog += result => Close(result);
        }

        void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
