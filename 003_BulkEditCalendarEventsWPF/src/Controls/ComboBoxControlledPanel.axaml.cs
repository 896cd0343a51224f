/*
 * Shows one grid child at a time, picked by the selected index of the bound combo box. After every
 * layout pass it first stores the children in AllControls by their grid row and shrinks the grid
 * to one cell. It then puts back the child whose row number matches the selection. AllControls and
 * previousSelectedIndex hold the state between passes, so the children are stored once and a child
 * is swapped in only when the index changes.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia;
using Base;
using System.Collections.Generic;
using System.Linq;
using System;
using Avalonia.Data;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class ComboBoxControlledPanel : Grid
    {
        public static readonly DirectProperty<ComboBoxControlledPanel, ComboBox> BoundComboBoxProperty =
            AvaloniaProperty.RegisterDirect<ComboBoxControlledPanel, ComboBox>(nameof(BoundComboBox), o => o.BoundComboBox, (o, v) => o.BoundComboBox = v, null, BindingMode.OneWay);

        private ComboBox boundComboBox;

        public ComboBoxControlledPanel()
        {
            InitializeComponent();

            //Fix for execution order issue that allowed logical children to be able to misalign
            LayoutUpdated += (sender, args) =>
            {
                // InitControl has to run first, because the selection step does nothing while
                // AllControls is still null.
                InitControl();
                BoundComboBox_SelectionChanged(null, null);
            };
        }

        private void InitializeComponent()// Non-expanded generated code due to a known Design Previewer issue
        {
            AvaloniaXamlLoader.Load(this);
        }

        public ComboBox BoundComboBox { get => boundComboBox; set => SetAndRaise(BoundComboBoxProperty, ref boundComboBox, value); }

        private void BoundComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (boundComboBox != null && !Avalonia.Controls.Design.IsDesignMode && AllControls != null)
            {
                // This runs after every layout pass, so the check stops an unchanged selection
                // from clearing and re-adding the same child each time.
                if (boundComboBox.SelectedIndex != previousSelectedIndex)
                {
                    Children.Clear();
                    // If IsInRange rejects the index, or the matching row had no child,
                    // selectedControl is null and the panel stays empty after the Clear.
                    var selectedControl = AllControls.IsInRange(boundComboBox.SelectedIndex) ? AllControls[boundComboBox.SelectedIndex] : null;
                    if (selectedControl != null)
                    {
                        Children.Add(selectedControl);
                        ApplyStyling();
                    }

                    previousSelectedIndex = boundComboBox.SelectedIndex;
                }
            }
        }

        private void InitControl()
        {
            if (AllControls == null && !Avalonia.Controls.Design.IsDesignMode)
            {
                // The list has one slot per row, and a row with no child stays null. For example,
                // three rows with children in rows 0 and 2 give [c0, null, c2]. A child whose Row
                // is at or past the row count throws when it is stored, and two children in the
                // same row leave only the later one.
                AllControls = Enumerable.Repeat<Control>(null, RowDefinitions.Count).ToList();
                foreach (var child in LogicalChildren.Cast<Control>())
                    AllControls[child.GetValue(RowProperty)] = child;

                // Max throws if there are no row or column definitions. Measured sizes are used so
                // the single cell keeps the largest row and column. A size of zero, meaning not
                // yet measured, falls back to Auto.
                var rowHeight = RowDefinitions.Max(r => r.ActualHeight);
                var colWidth = ColumnDefinitions.Max(c => c.ActualWidth);

                RowDefinitions.Clear();
                RowDefinitions.Add(new RowDefinition { Height = rowHeight > 0 ? new GridLength(rowHeight) : GridLength.Auto });
                ColumnDefinitions.Clear();
                ColumnDefinitions.Add(new ColumnDefinition { Width = colWidth > 0 ? new GridLength(colWidth) : GridLength.Auto });
                Children.Clear();
            }
        }

        /// <summary>
        /// Starting at -1 means a first selection at index 0 still counts as a change.
        /// </summary>
        private int previousSelectedIndex = -1;
        public List<Control> AllControls = null;
    }
}
