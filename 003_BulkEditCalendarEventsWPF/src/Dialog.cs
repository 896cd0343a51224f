/*
 * Hosts a DialogViewModel in a window: the view model becomes the DataContext, and its CloseDialog
 * event closes the window, passing the result back to the caller.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF
{
    /// <summary>
    /// Interaction logic for Dialog.xaml
    /// </summary>
    public class Dialog : Window
    {
        public Dialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public Dialog(DialogViewModel viewModel) : this()
        {
            DataContext = viewModel;

            viewModel.CloseDialog += (result) => Close(result);
        }
    }
}
