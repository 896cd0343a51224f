/*
 * Scrolling tab code-behind that loads its Avalonia markup and can bind a SearchTabViewModel as
 * its data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;

namespace Bulk_Edit_Calendar_Events_WPF.Tabs
{
    public class SearchTab : ScrollTab
    {
        public SearchTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() loads the markup before the view model is bound.
        /// </summary>
        public SearchTab(SearchTabViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
