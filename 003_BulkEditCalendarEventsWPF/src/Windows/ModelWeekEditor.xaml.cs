using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class ModelWeekEditor : Window
    {
        public ModelWeekEditor()
        {
            InitializeComponent();
        }

        public ModelWeekEditor(ModelWeekViewModel modelWeekViewModel) : this()
        {
            DataContext = modelWeekViewModel;
            // The view model drives screenshots and closing. The close result is returned to
            // whoever awaited the dialog.
            modelWeekViewModel.TakeScreenshot += TakeScreenshot;

            modelWeekViewModel.CloseDialog += (result) => Close(result);
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        private Screenshot TakeScreenshot()
        {
            return Screenshot.TakeScreenshot(this);
        }
    }
}
