/*
 * Loads the creator tab's markup and, once a CreatorTabViewModel becomes its data context,
 * supplies that view model's OpenModelWeekDialog handler. The handler opens a model week editor on
 * a fresh view model and, after the dialog closes, returns the dialog result together with the
 * dates that view model collected.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Base;
using Bulk_Edit_Calendar_Events_WPF.Controls;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Bulk_Edit_Calendar_Events_WPF.Windows;

namespace Bulk_Edit_Calendar_Events_WPF.Tabs
{
	public class CreatorTab : ScrollTab
	{
		public CreatorTab()
		{
			InitializeComponent();

			DataContextChanged += (sender, args) =>
			{
				// The null check keeps a view model that is assigned again from receiving a second
				// handler.
				if (DataContext is CreatorTabViewModel viewModel && viewModel.OpenModelWeekDialog == null)
				{
					viewModel.OpenModelWeekDialog += async () =>
					{
						ModelWeekViewModel viewModelWeekViewModel = new ModelWeekViewModel();
						ModelWeekEditor modelWeek = new ModelWeekEditor(viewModelWeekViewModel);
						BECEDialogResult result = await modelWeek.ShowDialog();
						return (result, viewModelWeekViewModel.ResultingEventDates);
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
