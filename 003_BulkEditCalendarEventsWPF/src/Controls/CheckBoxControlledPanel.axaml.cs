using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Base;
using System;
using Avalonia.Utilities;
using Avalonia.LogicalTree;
using System.Linq;
using Avalonia.Input;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class CheckBoxControlledPanel : Panel
    {
        /// <summary>
        /// IsEnabledOverride and ParentEnabled both start true. The panel is enabled only while
        /// both are true.
        /// </summary>
        public static readonly DirectProperty<CheckBoxControlledPanel, bool> IsEnabledOverrideProperty =
                AvaloniaProperty.RegisterDirect<CheckBoxControlledPanel, bool>(nameof(IsEnabledOverride), o => o.IsEnabledOverride, (o, v) => o.IsEnabledOverride = v, true, BindingMode.OneWay);

        public static readonly DirectProperty<CheckBoxControlledPanel, bool> ParentEnabledProperty =
                AvaloniaProperty.RegisterDirect<CheckBoxControlledPanel, bool>(nameof(ParentEnabled), o => o.ParentEnabled, (o, v) => o.ParentEnabled = v, true, BindingMode.OneWay);

        public static readonly DirectProperty<CheckBoxControlledPanel, bool> InvertedBehaviorProperty =
            AvaloniaProperty.RegisterDirect<CheckBoxControlledPanel, bool>(nameof(InvertedBehavior), o => o.InvertedBehavior, (o, v) => o.InvertedBehavior = v, false, BindingMode.OneWay);

        public static readonly DirectProperty<CheckBoxControlledPanel, CheckBox> BoundCheckBoxProperty =
            AvaloniaProperty.RegisterDirect<CheckBoxControlledPanel, CheckBox>(nameof(BoundCheckBox), o => o.BoundCheckBox, (o, v) => o.BoundCheckBox = v, null, BindingMode.OneWay);

        //Tracker variable created because Avalonia "IsEnabled" is non-overridable, and controls in the panel interact directly with it, making it troublesome to track user states per individual control.
        private bool isEnabledOverride = true; 

        //Tracker variable created to indicate whether or not the CheckBoxControlledPanel was disabled externally by direction from the CheckBoxControlledPanel hierarchy parents.
        private bool parentEnabled = true;

        private CheckBox boundCheckBox;

        public CheckBoxControlledPanel()
        {
            InitializeComponent();

            //Fix for execution order issue that allowed logical children to be able to misalign. Includes onCheckedFix.
            LayoutUpdated += (sender, args) => BoundCheckBox_Click(null, null);
        }

        private void InitializeComponent()// Non-expanded generated code due to a known Design Previewer issue
        {
            AvaloniaXamlLoader.Load(this);
        }

        public bool IsEnabledOverride
        {
            get => isEnabledOverride;
            set
            {
                isEnabledOverride = value;
                // For example, an override of true with ParentEnabled false leaves the panel
                // disabled, and the override is still kept for when the parent enables it again.
                IsEnabled = IsEnabledOverride ? ParentEnabled : false;
            }
        }

        public bool ParentEnabled
        {
            get => parentEnabled;
            set
            {
                parentEnabled = value;
                // An outer panel writes this instead of IsEnabled, so this panel's own override
                // survives being re-enabled from outside.
                IsEnabled = IsEnabledOverride ? ParentEnabled : false;
            }
        }

        public bool InvertedBehavior { get; set; }

        public CheckBox BoundCheckBox { get => boundCheckBox; set => SetAndRaise(BoundCheckBoxProperty, ref boundCheckBox, value); }

        private void BoundCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Skipped in the designer so the previewer shows every child enabled.
            if (boundCheckBox != null && !Avalonia.Controls.Design.IsDesignMode)
            {
                // An indeterminate (null) checkbox counts as unchecked.
                var state = boundCheckBox.IsChecked.GetValueOrDefault();
                foreach (Control logicalChild in LogicalChildren)
                {
                    // With InvertedBehavior, children are enabled while the box is unchecked.
                    if (InvertedBehavior)
                        SetControlEnabled(logicalChild, !state);
                    else
                        SetControlEnabled(logicalChild, state);
                }
            }
        }

        /// <summary>
        /// Walks the logical tree. The bound checkbox itself is never disabled. A container that
        /// holds the checkbox stays enabled so the box stays clickable, but its other children are
        /// still set. Nested panels of this type receive ParentEnabled and are not descended into,
        /// since they drive their own children.
        /// </summary>
        private void SetControlEnabled(Control control, bool enabled)
        {
            // Protects self from itself.
            if (control == boundCheckBox || control == null)
                return;

            //If this is another CheckBoxControlledPanel, it is be treated as a readonly container.
            var children = control.GetLogicalChildren();
            if (children.Any())
            {
                //Allows this panel to isolate the check box and allow for independence until... 
                if (!control.IsLogicalAncestorOf(boundCheckBox))
                {
                    if (control is CheckBoxControlledPanel)
                        control.SetValue(ParentEnabledProperty, enabled);
                    else
                        control.SetValue(InputElement.IsEnabledProperty, enabled);
                }

                if (control is not CheckBoxControlledPanel)
                {
                    foreach (Control child in children)
                        SetControlEnabled(child, enabled);
                }
            } 
            else 
            {
                // Leaf controls: a childless panel of this type still gets ParentEnabled rather
                // than IsEnabled.
                if (control is CheckBoxControlledPanel)
                    control.SetValue(ParentEnabledProperty, enabled);
                else
                    control.SetValue(InputElement.IsEnabledProperty, enabled);
            }
        }
    }
}
