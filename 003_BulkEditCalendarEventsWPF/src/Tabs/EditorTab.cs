/*
 * Loads the editor tab's markup and, when an EditorTabViewModel becomes its data context, gives it
 * a handler that opens the recurrence editor as a dialog and waits for it to close.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Tabs
{
	public class EditorTab : ScrollTab
	{
		public EditorTab()
		{
			InitializeComponent();

			DataContextChanged += (sender, args) =>
			{
				if (DataContext is EditorTabViewModel viewModel && viewModel.OpenRecurrenceEditorDialog == null)
				{
					viewModel.OpenRecurrenceEditorDialog += async () =>
					{
						// The dialog edits the tab view model's own RecurrenceEditorViewModel, so
						// its changes remain there after closing.
						Windows.RecurrenceEditor recurrenceEditor = new Windows.RecurrenceEditor(viewModel.RecurrenceEditorViewModel);
						await recurrenceEditor.ShowDialog();
					};
				}
			};
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}
	}

}
