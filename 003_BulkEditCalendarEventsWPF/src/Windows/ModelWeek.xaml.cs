/*
 * Avalonia window that shows a ModelWeekViewModel and serves that view model's screenshot and
 * close requests.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class ModelWeek : Window
    {
        public ModelWeek()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to the parameterless constructor loads the XAML before the data context and
        /// event handlers are set.
        /// </summary>
        public ModelWeek(ModelWeekViewModel modelWeekViewModel)
            : this()
        {
            DataContext = modelWeekViewModel;

            modelWeekViewModel.TakeScreenshot += TakeScreenshot;

            // The result passed to Close becomes the value returned to whoever awaited ShowDialog.
            modelWeekViewModel.CloseDialog += result => Close(result);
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
