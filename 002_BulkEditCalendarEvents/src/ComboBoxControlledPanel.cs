/*
 * Shows only one of its table rows at a time, the row picked by the bound combo box's
 * SelectedIndex. On the first selection change or handle creation, it moves each row's column-0
 * control into AllControls, shrinks itself to one cell sized for the tallest row, and from then on
 * swaps the selected control into that cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
    public class ComboBoxControlledPanel : TableLayoutPanel
    {
        private ComboBox boundComboBox;
        public List<Control> AllControls = null;

        public ComboBoxControlledPanel()
        {
            this.ColumnCount = 1;
        }

        public ComboBox BoundComboBox
        {
            get { return boundComboBox; }
            set
            {
                boundComboBox = value;
                if (boundComboBox != null && !this.DesignMode)
                {
                    boundComboBox.SelectedIndexChanged += BoundComboBox_SelectedIndexChanged;
                    // A choice made before the box has a handle (restored settings) is shown
                    // once it has one.
                    boundComboBox.HandleCreated += BoundComboBox_SelectedIndexChanged;
                }
            }
        }

        private void BoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The capture runs only once, because afterwards the table has a single row and
            // reading it again would lose the other sections.
            if (AllControls == null && !this.DesignMode) InitControl();
            if (boundComboBox != null && boundComboBox.IsHandleCreated && !this.DesignMode)
            {
                Controls.Clear();
                // Indices match the original row numbers, and an empty row stores null, which
                // shows nothing.
                Control newPanel = AllControls[boundComboBox.SelectedIndex];
                if (newPanel != null)
                {
                    newPanel.TabStop = true;
                    Controls.Add(newPanel, 0, 0);
                }
            }
        }

        private void InitControl()
        {
            AllControls = new List<Control>();
            for (int i = 0; i < RowCount; i++) AllControls.Add(GetControlFromPosition(0, i));
            int height = 0;
            // An absolute row counts its pixels and a percent row its share of the current height,
            // so 50% of a 300-pixel panel gives 150, and the largest value wins.
            foreach (RowStyle rowStyle in RowStyles)
            {
                if (rowStyle.SizeType == SizeType.Absolute && rowStyle.Height > height)
                    height = (int)rowStyle.Height;
                else if (rowStyle.SizeType == SizeType.Percent && (rowStyle.Height / 100f) * this.Height > height)
                    height = (int)((rowStyle.Height / 100f) * this.Height);
            }
            
            ColumnCount = 1;
            RowCount = 1;
            this.Height = height;
            
            Controls.Clear();
            if (AllControls[0] != null) Controls.Add(AllControls[0], 0, 0);
        }
    }
}
