/*
 * Enables or disables every control in the panel to match a bound check box: checked enables them,
 * or unchecked does when InvertedBehavior is set. Assigning BoundCheckBox hooks its CheckedChanged
 * and HandleCreated events, so the state is applied on each toggle and again once the box first
 * gets a handle. The update recurses through descendants but leaves the box itself and the
 * containers holding it enabled.
 */
using System;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
    public class CheckBoxControlledPanel : Panel
    {
        private CheckBox boundCheckBox;

        public CheckBox BoundCheckBox
        {
            get { return boundCheckBox; }
            set
            {
                boundCheckBox = value;
                if (boundCheckBox != null && !this.DesignMode)
                {
                    boundCheckBox.CheckedChanged += BoundCheckBox_CheckedChanged;
                    // Passing nulls works because the handler ignores its arguments, and this
                    // applies the starting Checked state, which no CheckedChanged event reports.
                    boundCheckBox.HandleCreated += (sender, args) => BoundCheckBox_CheckedChanged(null, null);
                }
            }
        }

        public bool InvertedBehavior { get; set; }

        private void BoundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (boundCheckBox != null && boundCheckBox.IsHandleCreated && !this.DesignMode)
            {
                foreach (Control control in this.Controls)
                {
                    if (InvertedBehavior) SetControlEnabled(control, !boundCheckBox.Checked);
                    else SetControlEnabled(control, boundCheckBox.Checked);
                }

                // When the box sits inside this panel, the loop above may have disabled its
                // containers, so each one between the box and this panel is re-enabled to keep the
                // box clickable.
                Control ctrl = this.Contains(boundCheckBox) ? boundCheckBox.Parent : null;
                while (ctrl != null && ctrl != this)
                {
                    ctrl.Enabled = true;
                    ctrl = ctrl.Parent;
                }
            }
        }

        private void SetControlEnabled(Control control, bool enabled)
        {
            // The box is skipped, or unchecking it could leave nothing able to turn the panel back
            // on.
            if (control == boundCheckBox || control == null) return;
            
            control.Enabled = enabled;

            // AllControls also reaches a combo panel's hidden sections; until its first selection
            // change it is null and every section is still among its Controls. A nested
            // check-box panel's children are left to its own box.
            if (control is ComboBoxControlledPanel c && c.AllControls != null)
                foreach (var comboControl in c.AllControls)
                    SetControlEnabled(comboControl, enabled);
            else if (control.Controls.Count > 0 && !(control is CheckBoxControlledPanel))
                foreach (Control child in control.Controls)
                    SetControlEnabled(child, enabled);
            
        }
    }
}
