/*
 * A user control that wraps an inner ListBox loaded from its markup. It exposes the list's items,
 * selection, selection mode and a remove command as styled properties that a parent view can bind.
 * The constructor makes the control itself the inner ListBox's DataContext, so bindings inside the
 * ListBox resolve against these properties. A right press on an item's TextBlock opens that
 * block's context menu and remembers it, and CloseContextMenu later closes the menu opened last.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using System.Collections;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
	public class ContextMenuListBox : UserControl
	{

		/// <summary>
		/// Holds the menu most recently opened by ListItem_PointerPressed; it is null until the
		/// first right press, hence the null-conditional call in CloseContextMenu.
		/// </summary>
		private ContextMenu contextMenu;

		/// <summary>
		/// Items, SelectedItems and SelectedItem register with two-way default binding, so changes
		/// made through the control flow back to the bound source without setting Mode.
		/// </summary>
		public static readonly StyledProperty<IList> ItemsProperty =
			AvaloniaProperty.Register<ContextMenuListBox, IList>(nameof(Items), defaultBindingMode: BindingMode.TwoWay);

		public static readonly StyledProperty<IList> SelectedItemsProperty =
			AvaloniaProperty.Register<ContextMenuListBox, IList>(nameof(SelectedItems), defaultBindingMode: BindingMode.TwoWay);

		public static readonly StyledProperty<object> SelectedItemProperty =
			AvaloniaProperty.Register<ContextMenuListBox, object>(nameof(SelectedItem), defaultBindingMode: BindingMode.TwoWay);

		public static readonly StyledProperty<SelectionMode> SelectionModeProperty =
			AvaloniaProperty.Register<ContextMenuListBox, SelectionMode>(nameof(SelectionMode));

		public static readonly StyledProperty<System.Windows.Input.ICommand> RemoveCommandProperty =
			AvaloniaProperty.Register<ContextMenuListBox, System.Windows.Input.ICommand>(nameof(RemoveCommand));

		public static readonly StyledProperty<object> RemoveCommandParameterProperty =
			AvaloniaProperty.Register<ContextMenuListBox, object>(nameof(RemoveCommandParameter));

		public ContextMenuListBox()
		{
			InitializeComponent();
			// FindControl runs after InitializeComponent because the ListBox only exists once the
			// markup is loaded.
			var listBox = this.FindControl<ListBox>("listBox");
			listBox.DataContext = this;
		}

		private void InitializeComponent()
		{
			Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
		}

		public void ListItem_PointerPressed(object sender, PointerPressedEventArgs e)
		{
			var point = e.GetCurrentPoint(this);
			if (point.Properties.IsRightButtonPressed)
			{
				// Takes the menu attached to the pressed TextBlock, so each item opens its own
				// menu.
				contextMenu = (sender as TextBlock).ContextMenu;
				contextMenu.Open();
			}
		}

		public void CloseContextMenu(object sender, RoutedEventArgs args)
		{
			contextMenu?.Close();
		}

		public IList Items
		{
			get { return GetValue(ItemsProperty); }
			set { SetValue(ItemsProperty, value); }
		}

		public IList SelectedItems
		{
			get { return GetValue(SelectedItemsProperty); }
			set { SetValue(SelectedItemsProperty, value); }
		}

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		public SelectionMode SelectionMode
		{
			get { return GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}

		public System.Windows.Input.ICommand RemoveCommand
		{
			get { return GetValue(RemoveCommandProperty); }
			set { SetValue(RemoveCommandProperty, value); }
		}

		public object RemoveCommandParameter
		{
			get { return GetValue(RemoveCommandParameterProperty); }
			set { SetValue(RemoveCommandParameterProperty, value); }
		}
	}
}
