/*
 * Builds the panel of per-field bulk edit controls for calendar events and keeps them in step with
 * the chosen calendar's access role. Init fills the color and timezone lists, then resets every
 * combo box to its first item and every date picker to now. On Load, each checkbox-driven section
 * is shrunk to fit its contents and any stored access role is applied again. SetCalendarAccess
 * turns whole sections on or off, then calls the copy/move handler, which reads MainForm to decide
 * whether Move may be picked. The remaining handlers only change text-box hints, color display or
 * open the recurrence dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
    public partial class EditorControls : UserControl
    {
        public EditorControls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read by the copy/move handler and the recurrence button, so it must be set before
        /// SetCalendarAccess runs or the copy/move checkbox changes; otherwise those paths throw on
        /// a null reference.
        /// </summary>
        public Main MainForm { get; set; }

        public void Init()
        {
            // The lists are filled before InitDefaultValues so its reset also lands the color and
            // timezone boxes on their first entry.
            PopulateColorSelector();
            PopulateTimezones();
            InitDefaultValues();
        }

        /// <summary>
        ///     Initializes default values for all controls in the editor
        /// </summary>
        public void InitDefaultValues()
        {
            foreach (Control control in Controls)
            {
                InitDefaultValue(control);
            }
        }

        private void InitDefaultValue(Control control)
        {
            // Empty combo boxes are skipped because setting SelectedIndex to 0 on an empty list
            // throws. Setting it raises SelectedIndexChanged, so the title, location and
            // description hints and the color display are also refreshed here.
            if (control is ComboBox comboBox && comboBox.Items.Count > 0) comboBox.SelectedIndex = 0;
            if (control is DateTimePicker dateTimePicker) dateTimePicker.Value = DateTime.Now;

            if (control.Controls.Count > 0)
                foreach (Control subControl in control.Controls)
                {
                    InitDefaultValue(subControl);
                }

            // Also walks the panel's AllControls list. The assignments only set fixed values, so
            // visiting a control through both lists gives the same result.
            if (control is ComboBoxControlledPanel panel && panel.AllControls?.Count > 0)
                foreach (Control subControl in panel.AllControls)
                {
                    InitDefaultValue(subControl);
                }
        }

        /// <summary>
        /// The access last set by SetCalendarAccess, null before any calendar is chosen.
        /// </summary>
        private CalendarAccessRole? calendarAccess;

        private void EditorControls_Load(object sender, EventArgs e)
        {
            ResizePanels();
            // The panels sync with their boxes when their handles are created, just before Load,
            // and the delete panel then enables every editor; a reader calendar's limits go back on.
            if (calendarAccess.HasValue)
                SetCalendarAccess(calendarAccess.Value);
        }

        private void ResizePanels()
        {
            // Only direct children of the flow panel that are CheckBoxControlledPanels are sized.
            // Nested panels such as the different-end-timezone one keep their designer size. For
            // the title section, the child bottoms are 41, 40, 154 and 39, so the height becomes
            // 154.
            foreach (Control control in flowLayoutPanel.Controls)
            {
                if (control is CheckBoxControlledPanel)
                {
                    var height = 0;

                    foreach (Control subControl in control.Controls)
                    {
                        var subControlBottomLocation = subControl.Location.Y + subControl.Height;
                        if (subControlBottomLocation > height) height = subControlBottomLocation;
                    }

                    // Child margins are not counted, and a panel with no children gets height 0.
                    control.Height = height;
                }
            }
        }

        private void PopulateColorSelector()
        {
            comboBoxColorSelector.Items.AddRange(EventColor.GetGoogleCalendarColors().ToArray());
            comboBoxColorSelector.SelectedIndex = 0;
        }

        private void PopulateTimezones()
        {
            // The same array backs both boxes. There must be at least one timezone, because Max
            // and SelectedIndex = 0 both fail on an empty list.
            var timezones = Timezone.PopulateTimezones().ToArray();
            comboBoxStartTimezone.Items.AddRange(timezones);
            comboBoxEndTimezone.Items.AddRange(timezones);

            comboBoxStartTimezone.DisplayMember = "DisplayName";
            comboBoxEndTimezone.DisplayMember = "DisplayName";

            // Widens the drop-down to the longest display name plus a scrollbar, so names are not
            // clipped while the closed box keeps its designer width.
            comboBoxStartTimezone.DropDownWidth = timezones.Max(p => TextRenderer.MeasureText(p.DisplayName, comboBoxStartTimezone.Font).Width) + SystemInformation.VerticalScrollBarWidth;
            comboBoxEndTimezone.DropDownWidth = timezones.Max(p => TextRenderer.MeasureText(p.DisplayName, comboBoxEndTimezone.Font).Width) + SystemInformation.VerticalScrollBarWidth;

            comboBoxStartTimezone.SelectedIndex = 0;
            comboBoxEndTimezone.SelectedIndex = 0;
        }

        /// <summary>
        ///     Enables/Disables controls based on access role of selected calendar
        /// </summary>
        public void SetCalendarAccess(CalendarAccessRole access)
        {
            // Stored before applying, so EditorControls_Load can restore the role after the panels
            // re-enable their editors.
            calendarAccess = access;
            switch (access)
            {
                case CalendarAccessRole.Reader:
                    foreach (Control control in flowLayoutPanel.Controls)
                    {
                        // Every other direct child is disabled, including the bare delete
                        // checkbox. Copy/move stays enabled, and the call below locks its selector
                        // to Copy.
                        if (control == checkBoxControlledPanelCopyMove) continue;
                        control.Enabled = false;
                    }

                    // The handler looks at MainForm.SelectedCalendar's role string, not at the
                    // access argument, so the two need to agree.
                    CheckBoxCopyMoveEditor_CheckedChanged(null, null);
                    break;
                case CalendarAccessRole.Owner:
                case CalendarAccessRole.Writer:
                    // Any other role value is only stored, leaving Enabled states as they were.
                    foreach (Control control in flowLayoutPanel.Controls) control.Enabled = true;

                    CheckBoxCopyMoveEditor_CheckedChanged(null, null);
                    break;
            }
        }

        private void CheckBoxCopyMoveEditor_CheckedChanged(object sender, EventArgs e)
        {
            // Both sender and e are unused, which lets SetCalendarAccess call this with nulls. If
            // no calendar is selected, or the role is some other string, the selector is left
            // unchanged.
            if (MainForm.SelectedCalendar != null)
                switch (MainForm.SelectedCalendar.AccessRole)
                {
                    case "owner":
                    case "writer":
                        comboBoxCopyMoveSelector.Enabled = checkBoxCopyMoveEditor.Checked;
                        break;
                    case "reader":
                        comboBoxCopyMoveSelector.Enabled = false;
                        comboBoxCopyMoveSelector.SelectedItem = "Copy";
                        break;
                }
        }

        private void ComboBoxColorSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndex = ((ComboBox) sender).SelectedIndex;
            if (selectedIndex >= 0)
            {
                // Paints the closed box in the selected color, so the choice shows without any
                // item text.
                var colorHex = (((ComboBox) sender).Items[selectedIndex] as EventColor).Hex;
                comboBoxColorSelector.Text = "";
                comboBoxColorSelector.BackColor = ColorTranslator.FromHtml(colorHex);
            }

            // Index 0 is labeled "Default" instead of being shown by color alone.
            if (selectedIndex == 0)
                comboBoxColorSelector.Text = "Default";
        }

        private void ComboBoxColorSelector_DrawItem(object sender, DrawItemEventArgs e)
        {
            var graphics = e.Graphics;
            var rectangle = e.Bounds;
            if (e.Index >= 0)
            {
                // Owner drawing: each entry is a full-width swatch of its color. Entry 0 also gets
                // a centered black "Default" on top.
                var n = ((ComboBox) sender).Items[e.Index] as EventColor;
                var colorHex = n.Hex;
                var color = ColorTranslator.FromHtml(colorHex);
                using (var b = new SolidBrush(color))
                {
                    graphics.FillRectangle(b, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                }
            }

            if (e.Index == 0)
            {
                using (Brush b = new SolidBrush(Color.Black))
                {
                    graphics.DrawString("Default", ((ComboBox) sender).Font, b, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                }
            }
        }

        private void ButtonOpenRecurrenceEditor_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the shared recurrence editor on MainForm is closed.
            Logger.Log("Opening Recurrence Editor", "OpenRecurrenceEditor", true);
            MainForm.RecurrenceEditor.ShowDialog();
        }

        private void ComboBoxTitleAppendReplace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item texts are the [Display] names of the AppendReplace members.
            switch (comboBoxTitleAppendReplace.SelectedItem.GetEnumValue<AppendReplace>())
            {
                case AppendReplace.ReplaceAll:
                    waterMarkTextBoxTitleEditor.WaterMarkText = "New title text";
                    break;
                case AppendReplace.AppendTo:
                    waterMarkTextBoxTitleEditor.WaterMarkText = "Text to append";
                    break;
                case AppendReplace.ReplacePattern:
                    waterMarkTextBoxTitleEditor.WaterMarkText = "Replacement text";
                    break;
            }
        }

        private void ComboBoxLocationAppendReplace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping as the title handler; only the ReplaceAll hint uses location wording.
            switch (comboBoxLocationAppendReplace.SelectedItem.GetEnumValue<AppendReplace>())
            {
                case AppendReplace.ReplaceAll:
                    waterMarkTextBoxLocationEditor.WaterMarkText = "New location text";
                    break;
                case AppendReplace.AppendTo:
                    waterMarkTextBoxLocationEditor.WaterMarkText = "Text to append";
                    break;
                case AppendReplace.ReplacePattern:
                    waterMarkTextBoxLocationEditor.WaterMarkText = "Replacement text";
                    break;
            }
        }

        private void ComboBoxDescriptionAppendReplace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping again, applied to the rich text box for descriptions.
            switch (comboBoxDescriptionAppendReplace.SelectedItem.GetEnumValue<AppendReplace>())
            {
                case AppendReplace.ReplaceAll:
                    waterMarkRichTextBoxDescriptionEditor.WaterMarkText = "New description text";
                    break;
                case AppendReplace.AppendTo:
                    waterMarkRichTextBoxDescriptionEditor.WaterMarkText = "Text to append";
                    break;
                case AppendReplace.ReplacePattern:
                    waterMarkRichTextBoxDescriptionEditor.WaterMarkText = "Replacement text";
                    break;
            }
        }
    }
}
