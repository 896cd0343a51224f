using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class RecurrenceEditor : Window
    {
        public RecurrenceEditor()
        {
            this.InitializeComponent();
            if (!Design.IsDesignMode)
            {
                SizeToContent = SizeToContent.Manual;
                Height = 310;
                Width = 375;
            }
#if DEBUG
            this.AttachDevTools();
#endif
        }

        void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
        
        public RecurrenceEditor(RecurrenceEditorViewModel recurrenceEditorViewModel) : this()
        {
            DataContext = recurrenceEditorViewModel;
            Closing += (sender, args) => Base.CommonBase.RecurrenceEditorScreenshot = TakeScreenshot();
            recurrenceEditorViewModel.CloseDialog += result => Close(result);
        }
        
        Screenshot TakeScreenshot()
        {
            return Screenshot.TakeScreenshot(this);
        }
    }
}
