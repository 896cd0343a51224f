using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class SubmitReport : Window
    {
        public SubmitReport()
        {
            this.InitializeComponent();
#if DEBUG
            this.AttachDevTools();
#endif
        }
        
        void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
        
        public SubmitReport(SubmitReportViewModel submitReportViewModel) : this()
        {
            DataContext = submitReportViewModel;
            submitReportViewModel.SetCursor += cursor => Cursor = cursor;
            submitReportViewModel.CloseDialog += result => Close(result);
        }
    }
}
