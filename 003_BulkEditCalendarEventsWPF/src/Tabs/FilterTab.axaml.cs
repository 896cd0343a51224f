/*
 * Code-behind for a scrolling tab whose constructor loads its Avalonia markup; it holds no state
 * or logic of its own.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Bulk_Edit_Calendar_Events_WPF.Windows;

namespace Bulk_Edit_Calendar_Events_WPF.Tabs
{
    public class FilterTab : ScrollTab
    {
        public FilterTab()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
