using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
    partial class EditorControls
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxControlledPanelDelete = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxDeleteEditor = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxControlledPanelTitle = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxTitleEditor = new System.Windows.Forms.CheckBox();
            this.waterMarkTextBoxTitleEditor = new Bulk_Edit_Calendar_Events.WaterMarkTextBox();
            this.comboBoxControlledPanelTitle = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxTitleAppendReplace = new System.Windows.Forms.ComboBox();
            this.waterMarkTextBoxTitleReplaceText = new Bulk_Edit_Calendar_Events.WaterMarkTextBox();
            this.comboBoxBeginningEndSelector = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelLocation = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxLocationEditor = new System.Windows.Forms.CheckBox();
            this.waterMarkTextBoxLocationEditor = new Bulk_Edit_Calendar_Events.WaterMarkTextBox();
            this.comboBoxControlledPanelLocation = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxLocationAppendReplace = new System.Windows.Forms.ComboBox();
            this.waterMarkTextBoxLocationReplaceText = new Bulk_Edit_Calendar_Events.WaterMarkTextBox();
            this.comboBoxBeginningEndSelector2 = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelDescription = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxDescriptionEditor = new System.Windows.Forms.CheckBox();
            this.waterMarkRichTextBoxDescriptionEditor = new Bulk_Edit_Calendar_Events.WaterMarkRichTextBox();
            this.comboBoxControlledPanelDescription = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxDescriptionAppendReplace = new System.Windows.Forms.ComboBox();
            this.waterMarkTextBoxDescriptionReplaceText = new Bulk_Edit_Calendar_Events.WaterMarkTextBox();
            this.comboBoxBeginningEndSelector3 = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelCopyMove = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxCopyMoveEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxControlledPanelCopyMove = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxCopyMoveMethod = new System.Windows.Forms.ComboBox();
            this.panelCopyMoveAmount = new System.Windows.Forms.Panel();
            this.checkBoxStartTimeEditorRetainEndTime = new System.Windows.Forms.CheckBox();
            this.numericUpDownStartTimePicker = new System.Windows.Forms.NumericUpDown();
            this.comboBoxEarlierLaterPicker = new System.Windows.Forms.ComboBox();
            this.comboBoxTimeTypePicker = new System.Windows.Forms.ComboBox();
            this.dateTimePickerStartTimeEditor = new System.Windows.Forms.DateTimePicker();
            this.comboBoxCopyMoveCalendarSelector = new System.Windows.Forms.ComboBox();
            this.comboBoxCopyMoveSelector = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelDuration = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxDurationEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxControlledPanelDuration = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxChangeDurationMethod = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dateTimePickerDurationEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDurationStart = new System.Windows.Forms.DateTimePicker();
            this.labelDurationTo = new System.Windows.Forms.Label();
            this.checkBoxControlledPanelSpecificAmount = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxDurationEditorAllDay = new System.Windows.Forms.CheckBox();
            this.numericUpDownSpecificDurationPicker = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSpecificTimeTypePicker = new System.Windows.Forms.ComboBox();
            this.panelByAmount = new System.Windows.Forms.Panel();
            this.numericUpDownDurationPicker = new System.Windows.Forms.NumericUpDown();
            this.comboBoxLongerShorterPicker = new System.Windows.Forms.ComboBox();
            this.comboBoxTimeTypePicker2 = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelTimezone = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxTimezoneEditor = new System.Windows.Forms.CheckBox();
            this.checkBoxControlledPanelDifferentEndTimezone = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxDifferentEnd = new System.Windows.Forms.CheckBox();
            this.comboBoxEndTimezone = new System.Windows.Forms.ComboBox();
            this.labelEndTimezone = new System.Windows.Forms.Label();
            this.labelStartTimezone = new System.Windows.Forms.Label();
            this.comboBoxStartTimezone = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelRecurrence = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxRecurrenceEditor = new System.Windows.Forms.CheckBox();
            this.buttonOpenRecurrenceEditor = new System.Windows.Forms.Button();
            this.checkBoxControlledPanelGuests = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxGuestsEditor = new System.Windows.Forms.CheckBox();
            this.waterMarkTextBoxGuestEmails = new Bulk_Edit_Calendar_Events.WaterMarkTextBox();
            this.comboBoxGuestsAddRemove = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelReminders = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxRemindersEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxControlledPanelReminders = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxReminderAddRemove = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxAddRemindersTypeSelector = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownAddReminder = new System.Windows.Forms.NumericUpDown();
            this.comboBoxTimeTypePicker3 = new System.Windows.Forms.ComboBox();
            this.comboBoxRemoveRemindersTypeSelector = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelVisibility = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxVisibilityEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxVisibilitySelector = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelTransparency = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxTransparencyEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxTransparencySelector = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelColor = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxColorEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxColorSelector = new System.Windows.Forms.ComboBox();
            this.checkBoxControlledPanelConferencing = new Bulk_Edit_Calendar_Events.CheckBoxControlledPanel();
            this.checkBoxEditConferencing = new System.Windows.Forms.CheckBox();
            this.comboBoxControlledPanelConferencingType = new Bulk_Edit_Calendar_Events.ComboBoxControlledPanel();
            this.comboBoxConferencingAddRemove = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBoxConferencingType = new System.Windows.Forms.ComboBox();
            this.checkBoxOverwriteExistingConferencing = new System.Windows.Forms.CheckBox();
            this.checkBoxControlledPanelDelete.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.checkBoxControlledPanelTitle.SuspendLayout();
            this.comboBoxControlledPanelTitle.SuspendLayout();
            this.checkBoxControlledPanelLocation.SuspendLayout();
            this.comboBoxControlledPanelLocation.SuspendLayout();
            this.checkBoxControlledPanelDescription.SuspendLayout();
            this.comboBoxControlledPanelDescription.SuspendLayout();
            this.checkBoxControlledPanelCopyMove.SuspendLayout();
            this.comboBoxControlledPanelCopyMove.SuspendLayout();
            this.panelCopyMoveAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartTimePicker)).BeginInit();
            this.checkBoxControlledPanelDuration.SuspendLayout();
            this.comboBoxControlledPanelDuration.SuspendLayout();
            this.panel1.SuspendLayout();
            this.checkBoxControlledPanelSpecificAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpecificDurationPicker)).BeginInit();
            this.panelByAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationPicker)).BeginInit();
            this.checkBoxControlledPanelTimezone.SuspendLayout();
            this.checkBoxControlledPanelDifferentEndTimezone.SuspendLayout();
            this.checkBoxControlledPanelRecurrence.SuspendLayout();
            this.checkBoxControlledPanelGuests.SuspendLayout();
            this.checkBoxControlledPanelReminders.SuspendLayout();
            this.comboBoxControlledPanelReminders.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddReminder)).BeginInit();
            this.checkBoxControlledPanelVisibility.SuspendLayout();
            this.checkBoxControlledPanelTransparency.SuspendLayout();
            this.checkBoxControlledPanelColor.SuspendLayout();
            this.checkBoxControlledPanelConferencing.SuspendLayout();
            this.comboBoxControlledPanelConferencingType.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxControlledPanelDelete
            // 
            this.checkBoxControlledPanelDelete.BoundCheckBox = this.checkBoxDeleteEditor;
            this.checkBoxControlledPanelDelete.Controls.Add(this.flowLayoutPanel);
            this.checkBoxControlledPanelDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxControlledPanelDelete.InvertedBehavior = true;
            this.checkBoxControlledPanelDelete.Location = new System.Drawing.Point(0, 0);
            this.checkBoxControlledPanelDelete.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxControlledPanelDelete.Name = "checkBoxControlledPanelDelete";
            this.checkBoxControlledPanelDelete.Size = new System.Drawing.Size(1908, 1887);
            this.checkBoxControlledPanelDelete.TabIndex = 0;
            // 
            // checkBoxDeleteEditor
            // 
            this.checkBoxDeleteEditor.AutoSize = true;
            this.checkBoxDeleteEditor.Location = new System.Drawing.Point(6, 1054);
            this.checkBoxDeleteEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxDeleteEditor.Name = "checkBoxDeleteEditor";
            this.checkBoxDeleteEditor.Size = new System.Drawing.Size(202, 29);
            this.checkBoxDeleteEditor.TabIndex = 82;
            this.checkBoxDeleteEditor.Text = "Delete event(s)?";
            this.checkBoxDeleteEditor.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelTitle);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelLocation);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelDescription);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelCopyMove);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelDuration);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelTimezone);
            this.flowLayoutPanel.Controls.Add(this.checkBoxDeleteEditor);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelRecurrence);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelGuests);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelReminders);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelVisibility);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelTransparency);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelColor);
            this.flowLayoutPanel.Controls.Add(this.checkBoxControlledPanelConferencing);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(1908, 1887);
            this.flowLayoutPanel.TabIndex = 78;
            this.flowLayoutPanel.WrapContents = false;
            // 
            // checkBoxControlledPanelTitle
            // 
            this.checkBoxControlledPanelTitle.BoundCheckBox = this.checkBoxTitleEditor;
            this.checkBoxControlledPanelTitle.Controls.Add(this.waterMarkTextBoxTitleEditor);
            this.checkBoxControlledPanelTitle.Controls.Add(this.comboBoxControlledPanelTitle);
            this.checkBoxControlledPanelTitle.Controls.Add(this.checkBoxTitleEditor);
            this.checkBoxControlledPanelTitle.Controls.Add(this.comboBoxTitleAppendReplace);
            this.checkBoxControlledPanelTitle.InvertedBehavior = false;
            this.checkBoxControlledPanelTitle.Location = new System.Drawing.Point(0, 0);
            this.checkBoxControlledPanelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelTitle.Name = "checkBoxControlledPanelTitle";
            this.checkBoxControlledPanelTitle.Size = new System.Drawing.Size(1028, 171);
            this.checkBoxControlledPanelTitle.TabIndex = 78;
            // 
            // checkBoxTitleEditor
            // 
            this.checkBoxTitleEditor.AutoSize = true;
            this.checkBoxTitleEditor.Location = new System.Drawing.Point(6, 12);
            this.checkBoxTitleEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxTitleEditor.Name = "checkBoxTitleEditor";
            this.checkBoxTitleEditor.Size = new System.Drawing.Size(91, 29);
            this.checkBoxTitleEditor.TabIndex = 71;
            this.checkBoxTitleEditor.Text = "Title:";
            this.checkBoxTitleEditor.UseVisualStyleBackColor = true;
            // 
            // waterMarkTextBoxTitleEditor
            // 
            this.waterMarkTextBoxTitleEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkTextBoxTitleEditor.Location = new System.Drawing.Point(170, 8);
            this.waterMarkTextBoxTitleEditor.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkTextBoxTitleEditor.Name = "waterMarkTextBoxTitleEditor";
            this.waterMarkTextBoxTitleEditor.Size = new System.Drawing.Size(362, 32);
            this.waterMarkTextBoxTitleEditor.TabIndex = 73;
            this.waterMarkTextBoxTitleEditor.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkTextBoxTitleEditor.WaterMarkText = "Water Mark";
            // 
            // comboBoxControlledPanelTitle
            // 
            this.comboBoxControlledPanelTitle.BoundComboBox = this.comboBoxTitleAppendReplace;
            this.comboBoxControlledPanelTitle.ColumnCount = 1;
            this.comboBoxControlledPanelTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.comboBoxControlledPanelTitle.Controls.Add(this.waterMarkTextBoxTitleReplaceText, 0, 2);
            this.comboBoxControlledPanelTitle.Controls.Add(this.comboBoxBeginningEndSelector, 0, 1);
            this.comboBoxControlledPanelTitle.Location = new System.Drawing.Point(764, 0);
            this.comboBoxControlledPanelTitle.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelTitle.Name = "comboBoxControlledPanelTitle";
            this.comboBoxControlledPanelTitle.RowCount = 3;
            this.comboBoxControlledPanelTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelTitle.Size = new System.Drawing.Size(252, 154);
            this.comboBoxControlledPanelTitle.TabIndex = 72;
            // 
            // comboBoxTitleAppendReplace
            // 
            this.comboBoxTitleAppendReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTitleAppendReplace.FormattingEnabled = true;
            this.comboBoxTitleAppendReplace.Items.AddRange(new object[] {
            "Replace all",
            "Append to...",
            "Replace pattern"});
            this.comboBoxTitleAppendReplace.Location = new System.Drawing.Point(548, 6);
            this.comboBoxTitleAppendReplace.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxTitleAppendReplace.Name = "comboBoxTitleAppendReplace";
            this.comboBoxTitleAppendReplace.Size = new System.Drawing.Size(200, 33);
            this.comboBoxTitleAppendReplace.TabIndex = 51;
            this.comboBoxTitleAppendReplace.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTitleAppendReplace_SelectedIndexChanged);
            // 
            // waterMarkTextBoxTitleReplaceText
            // 
            this.waterMarkTextBoxTitleReplaceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkTextBoxTitleReplaceText.Location = new System.Drawing.Point(6, 108);
            this.waterMarkTextBoxTitleReplaceText.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkTextBoxTitleReplaceText.Name = "waterMarkTextBoxTitleReplaceText";
            this.waterMarkTextBoxTitleReplaceText.Size = new System.Drawing.Size(232, 32);
            this.waterMarkTextBoxTitleReplaceText.TabIndex = 74;
            this.waterMarkTextBoxTitleReplaceText.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkTextBoxTitleReplaceText.WaterMarkText = "Pattern to replace";
            // 
            // comboBoxBeginningEndSelector
            // 
            this.comboBoxBeginningEndSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBeginningEndSelector.FormattingEnabled = true;
            this.comboBoxBeginningEndSelector.Items.AddRange(new object[] {
            "Beginning",
            "End"});
            this.comboBoxBeginningEndSelector.Location = new System.Drawing.Point(6, 57);
            this.comboBoxBeginningEndSelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxBeginningEndSelector.Name = "comboBoxBeginningEndSelector";
            this.comboBoxBeginningEndSelector.Size = new System.Drawing.Size(232, 33);
            this.comboBoxBeginningEndSelector.TabIndex = 41;
            // 
            // checkBoxControlledPanelLocation
            // 
            this.checkBoxControlledPanelLocation.BoundCheckBox = this.checkBoxLocationEditor;
            this.checkBoxControlledPanelLocation.Controls.Add(this.waterMarkTextBoxLocationEditor);
            this.checkBoxControlledPanelLocation.Controls.Add(this.comboBoxControlledPanelLocation);
            this.checkBoxControlledPanelLocation.Controls.Add(this.comboBoxLocationAppendReplace);
            this.checkBoxControlledPanelLocation.Controls.Add(this.checkBoxLocationEditor);
            this.checkBoxControlledPanelLocation.InvertedBehavior = false;
            this.checkBoxControlledPanelLocation.Location = new System.Drawing.Point(0, 171);
            this.checkBoxControlledPanelLocation.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelLocation.Name = "checkBoxControlledPanelLocation";
            this.checkBoxControlledPanelLocation.Size = new System.Drawing.Size(1028, 165);
            this.checkBoxControlledPanelLocation.TabIndex = 79;
            // 
            // checkBoxLocationEditor
            // 
            this.checkBoxLocationEditor.AutoSize = true;
            this.checkBoxLocationEditor.Location = new System.Drawing.Point(6, 12);
            this.checkBoxLocationEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxLocationEditor.Name = "checkBoxLocationEditor";
            this.checkBoxLocationEditor.Size = new System.Drawing.Size(132, 29);
            this.checkBoxLocationEditor.TabIndex = 70;
            this.checkBoxLocationEditor.Text = "Location:";
            this.checkBoxLocationEditor.UseVisualStyleBackColor = true;
            // 
            // waterMarkTextBoxLocationEditor
            // 
            this.waterMarkTextBoxLocationEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkTextBoxLocationEditor.Location = new System.Drawing.Point(170, 8);
            this.waterMarkTextBoxLocationEditor.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkTextBoxLocationEditor.Name = "waterMarkTextBoxLocationEditor";
            this.waterMarkTextBoxLocationEditor.Size = new System.Drawing.Size(362, 32);
            this.waterMarkTextBoxLocationEditor.TabIndex = 74;
            this.waterMarkTextBoxLocationEditor.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkTextBoxLocationEditor.WaterMarkText = "Water Mark";
            // 
            // comboBoxControlledPanelLocation
            // 
            this.comboBoxControlledPanelLocation.BoundComboBox = this.comboBoxLocationAppendReplace;
            this.comboBoxControlledPanelLocation.ColumnCount = 1;
            this.comboBoxControlledPanelLocation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.comboBoxControlledPanelLocation.Controls.Add(this.waterMarkTextBoxLocationReplaceText, 0, 2);
            this.comboBoxControlledPanelLocation.Controls.Add(this.comboBoxBeginningEndSelector2, 0, 1);
            this.comboBoxControlledPanelLocation.Location = new System.Drawing.Point(764, 0);
            this.comboBoxControlledPanelLocation.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelLocation.Name = "comboBoxControlledPanelLocation";
            this.comboBoxControlledPanelLocation.RowCount = 3;
            this.comboBoxControlledPanelLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelLocation.Size = new System.Drawing.Size(252, 154);
            this.comboBoxControlledPanelLocation.TabIndex = 73;
            // 
            // comboBoxLocationAppendReplace
            // 
            this.comboBoxLocationAppendReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocationAppendReplace.FormattingEnabled = true;
            this.comboBoxLocationAppendReplace.Items.AddRange(new object[] {
            "Replace all",
            "Append to...",
            "Replace pattern"});
            this.comboBoxLocationAppendReplace.Location = new System.Drawing.Point(548, 6);
            this.comboBoxLocationAppendReplace.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxLocationAppendReplace.Name = "comboBoxLocationAppendReplace";
            this.comboBoxLocationAppendReplace.Size = new System.Drawing.Size(200, 33);
            this.comboBoxLocationAppendReplace.TabIndex = 53;
            this.comboBoxLocationAppendReplace.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLocationAppendReplace_SelectedIndexChanged);
            // 
            // waterMarkTextBoxLocationReplaceText
            // 
            this.waterMarkTextBoxLocationReplaceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkTextBoxLocationReplaceText.Location = new System.Drawing.Point(6, 108);
            this.waterMarkTextBoxLocationReplaceText.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkTextBoxLocationReplaceText.Name = "waterMarkTextBoxLocationReplaceText";
            this.waterMarkTextBoxLocationReplaceText.Size = new System.Drawing.Size(232, 32);
            this.waterMarkTextBoxLocationReplaceText.TabIndex = 75;
            this.waterMarkTextBoxLocationReplaceText.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkTextBoxLocationReplaceText.WaterMarkText = "Pattern to replace";
            // 
            // comboBoxBeginningEndSelector2
            // 
            this.comboBoxBeginningEndSelector2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBeginningEndSelector2.FormattingEnabled = true;
            this.comboBoxBeginningEndSelector2.Items.AddRange(new object[] {
            "Beginning",
            "End"});
            this.comboBoxBeginningEndSelector2.Location = new System.Drawing.Point(6, 57);
            this.comboBoxBeginningEndSelector2.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxBeginningEndSelector2.Name = "comboBoxBeginningEndSelector2";
            this.comboBoxBeginningEndSelector2.Size = new System.Drawing.Size(232, 33);
            this.comboBoxBeginningEndSelector2.TabIndex = 43;
            // 
            // checkBoxControlledPanelDescription
            // 
            this.checkBoxControlledPanelDescription.BoundCheckBox = this.checkBoxDescriptionEditor;
            this.checkBoxControlledPanelDescription.Controls.Add(this.waterMarkRichTextBoxDescriptionEditor);
            this.checkBoxControlledPanelDescription.Controls.Add(this.comboBoxControlledPanelDescription);
            this.checkBoxControlledPanelDescription.Controls.Add(this.comboBoxDescriptionAppendReplace);
            this.checkBoxControlledPanelDescription.Controls.Add(this.checkBoxDescriptionEditor);
            this.checkBoxControlledPanelDescription.InvertedBehavior = false;
            this.checkBoxControlledPanelDescription.Location = new System.Drawing.Point(0, 336);
            this.checkBoxControlledPanelDescription.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelDescription.Name = "checkBoxControlledPanelDescription";
            this.checkBoxControlledPanelDescription.Size = new System.Drawing.Size(1028, 160);
            this.checkBoxControlledPanelDescription.TabIndex = 80;
            // 
            // checkBoxDescriptionEditor
            // 
            this.checkBoxDescriptionEditor.AutoSize = true;
            this.checkBoxDescriptionEditor.Location = new System.Drawing.Point(6, 12);
            this.checkBoxDescriptionEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxDescriptionEditor.Name = "checkBoxDescriptionEditor";
            this.checkBoxDescriptionEditor.Size = new System.Drawing.Size(158, 29);
            this.checkBoxDescriptionEditor.TabIndex = 69;
            this.checkBoxDescriptionEditor.Text = "Description:";
            this.checkBoxDescriptionEditor.UseVisualStyleBackColor = true;
            // 
            // waterMarkRichTextBoxDescriptionEditor
            // 
            this.waterMarkRichTextBoxDescriptionEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkRichTextBoxDescriptionEditor.Location = new System.Drawing.Point(170, 8);
            this.waterMarkRichTextBoxDescriptionEditor.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkRichTextBoxDescriptionEditor.Name = "waterMarkRichTextBoxDescriptionEditor";
            this.waterMarkRichTextBoxDescriptionEditor.Size = new System.Drawing.Size(362, 117);
            this.waterMarkRichTextBoxDescriptionEditor.TabIndex = 75;
            this.waterMarkRichTextBoxDescriptionEditor.Text = "";
            this.waterMarkRichTextBoxDescriptionEditor.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkRichTextBoxDescriptionEditor.WaterMarkText = "Water Mark";
            // 
            // comboBoxControlledPanelDescription
            // 
            this.comboBoxControlledPanelDescription.BoundComboBox = this.comboBoxDescriptionAppendReplace;
            this.comboBoxControlledPanelDescription.ColumnCount = 1;
            this.comboBoxControlledPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.comboBoxControlledPanelDescription.Controls.Add(this.waterMarkTextBoxDescriptionReplaceText, 0, 2);
            this.comboBoxControlledPanelDescription.Controls.Add(this.comboBoxBeginningEndSelector3, 0, 1);
            this.comboBoxControlledPanelDescription.Location = new System.Drawing.Point(764, 0);
            this.comboBoxControlledPanelDescription.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelDescription.Name = "comboBoxControlledPanelDescription";
            this.comboBoxControlledPanelDescription.RowCount = 3;
            this.comboBoxControlledPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelDescription.Size = new System.Drawing.Size(252, 154);
            this.comboBoxControlledPanelDescription.TabIndex = 73;
            // 
            // comboBoxDescriptionAppendReplace
            // 
            this.comboBoxDescriptionAppendReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDescriptionAppendReplace.FormattingEnabled = true;
            this.comboBoxDescriptionAppendReplace.Items.AddRange(new object[] {
            "Replace all",
            "Append to...",
            "Replace pattern"});
            this.comboBoxDescriptionAppendReplace.Location = new System.Drawing.Point(548, 6);
            this.comboBoxDescriptionAppendReplace.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxDescriptionAppendReplace.Name = "comboBoxDescriptionAppendReplace";
            this.comboBoxDescriptionAppendReplace.Size = new System.Drawing.Size(200, 33);
            this.comboBoxDescriptionAppendReplace.TabIndex = 54;
            this.comboBoxDescriptionAppendReplace.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDescriptionAppendReplace_SelectedIndexChanged);
            // 
            // waterMarkTextBoxDescriptionReplaceText
            // 
            this.waterMarkTextBoxDescriptionReplaceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkTextBoxDescriptionReplaceText.Location = new System.Drawing.Point(6, 108);
            this.waterMarkTextBoxDescriptionReplaceText.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkTextBoxDescriptionReplaceText.Name = "waterMarkTextBoxDescriptionReplaceText";
            this.waterMarkTextBoxDescriptionReplaceText.Size = new System.Drawing.Size(232, 32);
            this.waterMarkTextBoxDescriptionReplaceText.TabIndex = 75;
            this.waterMarkTextBoxDescriptionReplaceText.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkTextBoxDescriptionReplaceText.WaterMarkText = "Pattern to replace";
            // 
            // comboBoxBeginningEndSelector3
            // 
            this.comboBoxBeginningEndSelector3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBeginningEndSelector3.FormattingEnabled = true;
            this.comboBoxBeginningEndSelector3.Items.AddRange(new object[] {
            "Beginning",
            "End"});
            this.comboBoxBeginningEndSelector3.Location = new System.Drawing.Point(6, 57);
            this.comboBoxBeginningEndSelector3.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxBeginningEndSelector3.Name = "comboBoxBeginningEndSelector3";
            this.comboBoxBeginningEndSelector3.Size = new System.Drawing.Size(232, 33);
            this.comboBoxBeginningEndSelector3.TabIndex = 45;
            // 
            // checkBoxControlledPanelCopyMove
            // 
            this.checkBoxControlledPanelCopyMove.BoundCheckBox = this.checkBoxCopyMoveEditor;
            this.checkBoxControlledPanelCopyMove.Controls.Add(this.comboBoxControlledPanelCopyMove);
            this.checkBoxControlledPanelCopyMove.Controls.Add(this.checkBoxCopyMoveEditor);
            this.checkBoxControlledPanelCopyMove.Controls.Add(this.comboBoxCopyMoveSelector);
            this.checkBoxControlledPanelCopyMove.Controls.Add(this.comboBoxCopyMoveMethod);
            this.checkBoxControlledPanelCopyMove.InvertedBehavior = false;
            this.checkBoxControlledPanelCopyMove.Location = new System.Drawing.Point(0, 496);
            this.checkBoxControlledPanelCopyMove.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelCopyMove.Name = "checkBoxControlledPanelCopyMove";
            this.checkBoxControlledPanelCopyMove.Size = new System.Drawing.Size(1028, 252);
            this.checkBoxControlledPanelCopyMove.TabIndex = 76;
            // 
            // checkBoxCopyMoveEditor
            // 
            this.checkBoxCopyMoveEditor.AutoSize = true;
            this.checkBoxCopyMoveEditor.Location = new System.Drawing.Point(6, 23);
            this.checkBoxCopyMoveEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxCopyMoveEditor.Name = "checkBoxCopyMoveEditor";
            this.checkBoxCopyMoveEditor.Size = new System.Drawing.Size(164, 29);
            this.checkBoxCopyMoveEditor.TabIndex = 46;
            this.checkBoxCopyMoveEditor.Text = "Copy/move?";
            this.checkBoxCopyMoveEditor.UseVisualStyleBackColor = true;
            this.checkBoxCopyMoveEditor.CheckedChanged += new System.EventHandler(this.CheckBoxCopyMoveEditor_CheckedChanged);
            // 
            // comboBoxControlledPanelCopyMove
            // 
            this.comboBoxControlledPanelCopyMove.BoundComboBox = this.comboBoxCopyMoveMethod;
            this.comboBoxControlledPanelCopyMove.ColumnCount = 1;
            this.comboBoxControlledPanelCopyMove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.comboBoxControlledPanelCopyMove.Controls.Add(this.panelCopyMoveAmount, 0, 0);
            this.comboBoxControlledPanelCopyMove.Controls.Add(this.dateTimePickerStartTimeEditor, 0, 1);
            this.comboBoxControlledPanelCopyMove.Controls.Add(this.comboBoxCopyMoveCalendarSelector, 0, 2);
            this.comboBoxControlledPanelCopyMove.Location = new System.Drawing.Point(508, 0);
            this.comboBoxControlledPanelCopyMove.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelCopyMove.Name = "comboBoxControlledPanelCopyMove";
            this.comboBoxControlledPanelCopyMove.RowCount = 3;
            this.comboBoxControlledPanelCopyMove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelCopyMove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelCopyMove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelCopyMove.Size = new System.Drawing.Size(508, 235);
            this.comboBoxControlledPanelCopyMove.TabIndex = 74;
            // 
            // comboBoxCopyMoveMethod
            // 
            this.comboBoxCopyMoveMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyMoveMethod.Enabled = false;
            this.comboBoxCopyMoveMethod.FormattingEnabled = true;
            this.comboBoxCopyMoveMethod.Items.AddRange(new object[] {
            "By Amount",
            "To Date",
            "To Calendar"});
            this.comboBoxCopyMoveMethod.Location = new System.Drawing.Point(324, 19);
            this.comboBoxCopyMoveMethod.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxCopyMoveMethod.Name = "comboBoxCopyMoveMethod";
            this.comboBoxCopyMoveMethod.Size = new System.Drawing.Size(168, 33);
            this.comboBoxCopyMoveMethod.TabIndex = 65;
            // 
            // panelCopyMoveAmount
            // 
            this.panelCopyMoveAmount.Controls.Add(this.checkBoxStartTimeEditorRetainEndTime);
            this.panelCopyMoveAmount.Controls.Add(this.numericUpDownStartTimePicker);
            this.panelCopyMoveAmount.Controls.Add(this.comboBoxEarlierLaterPicker);
            this.panelCopyMoveAmount.Controls.Add(this.comboBoxTimeTypePicker);
            this.panelCopyMoveAmount.Location = new System.Drawing.Point(6, 6);
            this.panelCopyMoveAmount.Margin = new System.Windows.Forms.Padding(6);
            this.panelCopyMoveAmount.Name = "panelCopyMoveAmount";
            this.panelCopyMoveAmount.Size = new System.Drawing.Size(496, 65);
            this.panelCopyMoveAmount.TabIndex = 0;
            // 
            // checkBoxStartTimeEditorRetainEndTime
            // 
            this.checkBoxStartTimeEditorRetainEndTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxStartTimeEditorRetainEndTime.AutoSize = true;
            this.checkBoxStartTimeEditorRetainEndTime.Location = new System.Drawing.Point(374, 2);
            this.checkBoxStartTimeEditorRetainEndTime.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxStartTimeEditorRetainEndTime.Name = "checkBoxStartTimeEditorRetainEndTime";
            this.checkBoxStartTimeEditorRetainEndTime.Size = new System.Drawing.Size(106, 54);
            this.checkBoxStartTimeEditorRetainEndTime.TabIndex = 64;
            this.checkBoxStartTimeEditorRetainEndTime.Text = "Retain\r\nEnd";
            this.checkBoxStartTimeEditorRetainEndTime.UseVisualStyleBackColor = true;
            // 
            // numericUpDownStartTimePicker
            // 
            this.numericUpDownStartTimePicker.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownStartTimePicker.Location = new System.Drawing.Point(6, 13);
            this.numericUpDownStartTimePicker.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownStartTimePicker.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownStartTimePicker.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStartTimePicker.Name = "numericUpDownStartTimePicker";
            this.numericUpDownStartTimePicker.Size = new System.Drawing.Size(88, 31);
            this.numericUpDownStartTimePicker.TabIndex = 28;
            this.numericUpDownStartTimePicker.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxEarlierLaterPicker
            // 
            this.comboBoxEarlierLaterPicker.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxEarlierLaterPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEarlierLaterPicker.FormattingEnabled = true;
            this.comboBoxEarlierLaterPicker.Items.AddRange(new object[] {
            "Earlier",
            "Later"});
            this.comboBoxEarlierLaterPicker.Location = new System.Drawing.Point(240, 12);
            this.comboBoxEarlierLaterPicker.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxEarlierLaterPicker.Name = "comboBoxEarlierLaterPicker";
            this.comboBoxEarlierLaterPicker.Size = new System.Drawing.Size(118, 33);
            this.comboBoxEarlierLaterPicker.TabIndex = 30;
            // 
            // comboBoxTimeTypePicker
            // 
            this.comboBoxTimeTypePicker.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxTimeTypePicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeTypePicker.FormattingEnabled = true;
            this.comboBoxTimeTypePicker.Items.AddRange(new object[] {
            "Days",
            "Hours",
            "Minutes",
            "Weeks",
            "Months",
            "Years"});
            this.comboBoxTimeTypePicker.Location = new System.Drawing.Point(106, 12);
            this.comboBoxTimeTypePicker.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxTimeTypePicker.Name = "comboBoxTimeTypePicker";
            this.comboBoxTimeTypePicker.Size = new System.Drawing.Size(118, 33);
            this.comboBoxTimeTypePicker.TabIndex = 29;
            // 
            // dateTimePickerStartTimeEditor
            // 
            this.dateTimePickerStartTimeEditor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerStartTimeEditor.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStartTimeEditor.Location = new System.Drawing.Point(6, 101);
            this.dateTimePickerStartTimeEditor.Margin = new System.Windows.Forms.Padding(6);
            this.dateTimePickerStartTimeEditor.Name = "dateTimePickerStartTimeEditor";
            this.dateTimePickerStartTimeEditor.Size = new System.Drawing.Size(320, 31);
            this.dateTimePickerStartTimeEditor.TabIndex = 66;
            this.dateTimePickerStartTimeEditor.Value = new System.DateTime(2019, 9, 26, 12, 31, 30, 359);
            // 
            // comboBoxCopyMoveCalendarSelector
            // 
            this.comboBoxCopyMoveCalendarSelector.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxCopyMoveCalendarSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyMoveCalendarSelector.FormattingEnabled = true;
            this.comboBoxCopyMoveCalendarSelector.Location = new System.Drawing.Point(6, 179);
            this.comboBoxCopyMoveCalendarSelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxCopyMoveCalendarSelector.Name = "comboBoxCopyMoveCalendarSelector";
            this.comboBoxCopyMoveCalendarSelector.Size = new System.Drawing.Size(320, 33);
            this.comboBoxCopyMoveCalendarSelector.TabIndex = 49;
            // 
            // comboBoxCopyMoveSelector
            // 
            this.comboBoxCopyMoveSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyMoveSelector.Enabled = false;
            this.comboBoxCopyMoveSelector.FormattingEnabled = true;
            this.comboBoxCopyMoveSelector.Items.AddRange(new object[] {
            "Copy",
            "Move"});
            this.comboBoxCopyMoveSelector.Location = new System.Drawing.Point(192, 19);
            this.comboBoxCopyMoveSelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxCopyMoveSelector.Name = "comboBoxCopyMoveSelector";
            this.comboBoxCopyMoveSelector.Size = new System.Drawing.Size(116, 33);
            this.comboBoxCopyMoveSelector.TabIndex = 47;
            // 
            // checkBoxControlledPanelDuration
            // 
            this.checkBoxControlledPanelDuration.BoundCheckBox = this.checkBoxDurationEditor;
            this.checkBoxControlledPanelDuration.Controls.Add(this.comboBoxControlledPanelDuration);
            this.checkBoxControlledPanelDuration.Controls.Add(this.comboBoxChangeDurationMethod);
            this.checkBoxControlledPanelDuration.Controls.Add(this.checkBoxDurationEditor);
            this.checkBoxControlledPanelDuration.InvertedBehavior = false;
            this.checkBoxControlledPanelDuration.Location = new System.Drawing.Point(0, 748);
            this.checkBoxControlledPanelDuration.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelDuration.Name = "checkBoxControlledPanelDuration";
            this.checkBoxControlledPanelDuration.Size = new System.Drawing.Size(1028, 212);
            this.checkBoxControlledPanelDuration.TabIndex = 77;
            // 
            // checkBoxDurationEditor
            // 
            this.checkBoxDurationEditor.AutoSize = true;
            this.checkBoxDurationEditor.Location = new System.Drawing.Point(6, 15);
            this.checkBoxDurationEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxDurationEditor.Name = "checkBoxDurationEditor";
            this.checkBoxDurationEditor.Size = new System.Drawing.Size(215, 29);
            this.checkBoxDurationEditor.TabIndex = 31;
            this.checkBoxDurationEditor.Text = "Change duration?";
            this.checkBoxDurationEditor.UseVisualStyleBackColor = true;
            // 
            // comboBoxControlledPanelDuration
            // 
            this.comboBoxControlledPanelDuration.BoundComboBox = this.comboBoxChangeDurationMethod;
            this.comboBoxControlledPanelDuration.ColumnCount = 1;
            this.comboBoxControlledPanelDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.comboBoxControlledPanelDuration.Controls.Add(this.panel1, 0, 2);
            this.comboBoxControlledPanelDuration.Controls.Add(this.checkBoxControlledPanelSpecificAmount, 0, 1);
            this.comboBoxControlledPanelDuration.Controls.Add(this.panelByAmount, 0, 0);
            this.comboBoxControlledPanelDuration.Location = new System.Drawing.Point(454, 0);
            this.comboBoxControlledPanelDuration.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelDuration.Name = "comboBoxControlledPanelDuration";
            this.comboBoxControlledPanelDuration.RowCount = 3;
            this.comboBoxControlledPanelDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.comboBoxControlledPanelDuration.Size = new System.Drawing.Size(384, 192);
            this.comboBoxControlledPanelDuration.TabIndex = 75;
            // 
            // comboBoxChangeDurationMethod
            // 
            this.comboBoxChangeDurationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChangeDurationMethod.FormattingEnabled = true;
            this.comboBoxChangeDurationMethod.Items.AddRange(new object[] {
            "By Amount",
            "Specific Amount",
            "Specific Times"});
            this.comboBoxChangeDurationMethod.Location = new System.Drawing.Point(240, 12);
            this.comboBoxChangeDurationMethod.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxChangeDurationMethod.Name = "comboBoxChangeDurationMethod";
            this.comboBoxChangeDurationMethod.Size = new System.Drawing.Size(196, 33);
            this.comboBoxChangeDurationMethod.TabIndex = 67;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dateTimePickerDurationEnd);
            this.panel1.Controls.Add(this.dateTimePickerDurationStart);
            this.panel1.Controls.Add(this.labelDurationTo);
            this.panel1.Location = new System.Drawing.Point(6, 134);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 52);
            this.panel1.TabIndex = 1;
            // 
            // dateTimePickerDurationEnd
            // 
            this.dateTimePickerDurationEnd.CustomFormat = "HH:mm";
            this.dateTimePickerDurationEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDurationEnd.Location = new System.Drawing.Point(192, 8);
            this.dateTimePickerDurationEnd.Margin = new System.Windows.Forms.Padding(6);
            this.dateTimePickerDurationEnd.Name = "dateTimePickerDurationEnd";
            this.dateTimePickerDurationEnd.ShowUpDown = true;
            this.dateTimePickerDurationEnd.Size = new System.Drawing.Size(96, 31);
            this.dateTimePickerDurationEnd.TabIndex = 73;
            this.dateTimePickerDurationEnd.Value = new System.DateTime(2019, 9, 26, 12, 31, 30, 360);
            // 
            // dateTimePickerDurationStart
            // 
            this.dateTimePickerDurationStart.CustomFormat = "HH:mm";
            this.dateTimePickerDurationStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDurationStart.Location = new System.Drawing.Point(8, 8);
            this.dateTimePickerDurationStart.Margin = new System.Windows.Forms.Padding(6);
            this.dateTimePickerDurationStart.Name = "dateTimePickerDurationStart";
            this.dateTimePickerDurationStart.ShowUpDown = true;
            this.dateTimePickerDurationStart.Size = new System.Drawing.Size(96, 31);
            this.dateTimePickerDurationStart.TabIndex = 72;
            this.dateTimePickerDurationStart.Value = new System.DateTime(2019, 9, 26, 12, 31, 30, 360);
            // 
            // labelDurationTo
            // 
            this.labelDurationTo.AutoSize = true;
            this.labelDurationTo.Location = new System.Drawing.Point(132, 15);
            this.labelDurationTo.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelDurationTo.Name = "labelDurationTo";
            this.labelDurationTo.Size = new System.Drawing.Size(30, 25);
            this.labelDurationTo.TabIndex = 74;
            this.labelDurationTo.Text = "to";
            // 
            // checkBoxControlledPanelSpecificAmount
            // 
            this.checkBoxControlledPanelSpecificAmount.BoundCheckBox = this.checkBoxDurationEditorAllDay;
            this.checkBoxControlledPanelSpecificAmount.Controls.Add(this.numericUpDownSpecificDurationPicker);
            this.checkBoxControlledPanelSpecificAmount.Controls.Add(this.comboBoxSpecificTimeTypePicker);
            this.checkBoxControlledPanelSpecificAmount.Controls.Add(this.checkBoxDurationEditorAllDay);
            this.checkBoxControlledPanelSpecificAmount.InvertedBehavior = true;
            this.checkBoxControlledPanelSpecificAmount.Location = new System.Drawing.Point(6, 70);
            this.checkBoxControlledPanelSpecificAmount.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxControlledPanelSpecificAmount.Name = "checkBoxControlledPanelSpecificAmount";
            this.checkBoxControlledPanelSpecificAmount.Size = new System.Drawing.Size(372, 52);
            this.checkBoxControlledPanelSpecificAmount.TabIndex = 2;
            // 
            // checkBoxDurationEditorAllDay
            // 
            this.checkBoxDurationEditorAllDay.AutoSize = true;
            this.checkBoxDurationEditorAllDay.Location = new System.Drawing.Point(242, 8);
            this.checkBoxDurationEditorAllDay.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxDurationEditorAllDay.Name = "checkBoxDurationEditorAllDay";
            this.checkBoxDurationEditorAllDay.Size = new System.Drawing.Size(113, 29);
            this.checkBoxDurationEditorAllDay.TabIndex = 50;
            this.checkBoxDurationEditorAllDay.Text = "All-Day";
            this.checkBoxDurationEditorAllDay.UseVisualStyleBackColor = true;
            // 
            // numericUpDownSpecificDurationPicker
            // 
            this.numericUpDownSpecificDurationPicker.Location = new System.Drawing.Point(8, 6);
            this.numericUpDownSpecificDurationPicker.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownSpecificDurationPicker.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownSpecificDurationPicker.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpecificDurationPicker.Name = "numericUpDownSpecificDurationPicker";
            this.numericUpDownSpecificDurationPicker.Size = new System.Drawing.Size(88, 31);
            this.numericUpDownSpecificDurationPicker.TabIndex = 51;
            this.numericUpDownSpecificDurationPicker.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxSpecificTimeTypePicker
            // 
            this.comboBoxSpecificTimeTypePicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpecificTimeTypePicker.FormattingEnabled = true;
            this.comboBoxSpecificTimeTypePicker.Items.AddRange(new object[] {
            "Days",
            "Hours",
            "Minutes",
            "Weeks",
            "Months",
            "Years"});
            this.comboBoxSpecificTimeTypePicker.Location = new System.Drawing.Point(108, 4);
            this.comboBoxSpecificTimeTypePicker.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxSpecificTimeTypePicker.Name = "comboBoxSpecificTimeTypePicker";
            this.comboBoxSpecificTimeTypePicker.Size = new System.Drawing.Size(118, 33);
            this.comboBoxSpecificTimeTypePicker.TabIndex = 52;
            // 
            // panelByAmount
            // 
            this.panelByAmount.Controls.Add(this.numericUpDownDurationPicker);
            this.panelByAmount.Controls.Add(this.comboBoxLongerShorterPicker);
            this.panelByAmount.Controls.Add(this.comboBoxTimeTypePicker2);
            this.panelByAmount.Location = new System.Drawing.Point(6, 6);
            this.panelByAmount.Margin = new System.Windows.Forms.Padding(6);
            this.panelByAmount.Name = "panelByAmount";
            this.panelByAmount.Size = new System.Drawing.Size(372, 52);
            this.panelByAmount.TabIndex = 3;
            // 
            // numericUpDownDurationPicker
            // 
            this.numericUpDownDurationPicker.Location = new System.Drawing.Point(6, 6);
            this.numericUpDownDurationPicker.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownDurationPicker.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownDurationPicker.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDurationPicker.Name = "numericUpDownDurationPicker";
            this.numericUpDownDurationPicker.Size = new System.Drawing.Size(88, 31);
            this.numericUpDownDurationPicker.TabIndex = 32;
            this.numericUpDownDurationPicker.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxLongerShorterPicker
            // 
            this.comboBoxLongerShorterPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLongerShorterPicker.FormattingEnabled = true;
            this.comboBoxLongerShorterPicker.Items.AddRange(new object[] {
            "Longer",
            "Shorter"});
            this.comboBoxLongerShorterPicker.Location = new System.Drawing.Point(240, 4);
            this.comboBoxLongerShorterPicker.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxLongerShorterPicker.Name = "comboBoxLongerShorterPicker";
            this.comboBoxLongerShorterPicker.Size = new System.Drawing.Size(118, 33);
            this.comboBoxLongerShorterPicker.TabIndex = 34;
            // 
            // comboBoxTimeTypePicker2
            // 
            this.comboBoxTimeTypePicker2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeTypePicker2.FormattingEnabled = true;
            this.comboBoxTimeTypePicker2.Items.AddRange(new object[] {
            "Days",
            "Hours",
            "Minutes",
            "Weeks",
            "Months",
            "Years"});
            this.comboBoxTimeTypePicker2.Location = new System.Drawing.Point(106, 4);
            this.comboBoxTimeTypePicker2.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxTimeTypePicker2.Name = "comboBoxTimeTypePicker2";
            this.comboBoxTimeTypePicker2.Size = new System.Drawing.Size(118, 33);
            this.comboBoxTimeTypePicker2.TabIndex = 33;
            // 
            // checkBoxControlledPanelTimezone
            // 
            this.checkBoxControlledPanelTimezone.BoundCheckBox = this.checkBoxTimezoneEditor;
            this.checkBoxControlledPanelTimezone.Controls.Add(this.checkBoxControlledPanelDifferentEndTimezone);
            this.checkBoxControlledPanelTimezone.Controls.Add(this.checkBoxTimezoneEditor);
            this.checkBoxControlledPanelTimezone.Controls.Add(this.labelStartTimezone);
            this.checkBoxControlledPanelTimezone.Controls.Add(this.comboBoxStartTimezone);
            this.checkBoxControlledPanelTimezone.InvertedBehavior = false;
            this.checkBoxControlledPanelTimezone.Location = new System.Drawing.Point(0, 960);
            this.checkBoxControlledPanelTimezone.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelTimezone.Name = "checkBoxControlledPanelTimezone";
            this.checkBoxControlledPanelTimezone.Size = new System.Drawing.Size(1028, 88);
            this.checkBoxControlledPanelTimezone.TabIndex = 81;
            // 
            // checkBoxTimezoneEditor
            // 
            this.checkBoxTimezoneEditor.AutoSize = true;
            this.checkBoxTimezoneEditor.Location = new System.Drawing.Point(6, 19);
            this.checkBoxTimezoneEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxTimezoneEditor.Name = "checkBoxTimezoneEditor";
            this.checkBoxTimezoneEditor.Size = new System.Drawing.Size(224, 29);
            this.checkBoxTimezoneEditor.TabIndex = 59;
            this.checkBoxTimezoneEditor.Text = "Change timezone?";
            this.checkBoxTimezoneEditor.UseVisualStyleBackColor = true;
            // 
            // checkBoxControlledPanelDifferentEndTimezone
            // 
            this.checkBoxControlledPanelDifferentEndTimezone.BoundCheckBox = this.checkBoxDifferentEnd;
            this.checkBoxControlledPanelDifferentEndTimezone.Controls.Add(this.comboBoxEndTimezone);
            this.checkBoxControlledPanelDifferentEndTimezone.Controls.Add(this.checkBoxDifferentEnd);
            this.checkBoxControlledPanelDifferentEndTimezone.Controls.Add(this.labelEndTimezone);
            this.checkBoxControlledPanelDifferentEndTimezone.InvertedBehavior = false;
            this.checkBoxControlledPanelDifferentEndTimezone.Location = new System.Drawing.Point(552, 0);
            this.checkBoxControlledPanelDifferentEndTimezone.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxControlledPanelDifferentEndTimezone.Name = "checkBoxControlledPanelDifferentEndTimezone";
            this.checkBoxControlledPanelDifferentEndTimezone.Size = new System.Drawing.Size(466, 73);
            this.checkBoxControlledPanelDifferentEndTimezone.TabIndex = 77;
            // 
            // checkBoxDifferentEnd
            // 
            this.checkBoxDifferentEnd.AutoSize = true;
            this.checkBoxDifferentEnd.Location = new System.Drawing.Point(4, 6);
            this.checkBoxDifferentEnd.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxDifferentEnd.Name = "checkBoxDifferentEnd";
            this.checkBoxDifferentEnd.Size = new System.Drawing.Size(137, 54);
            this.checkBoxDifferentEnd.TabIndex = 76;
            this.checkBoxDifferentEnd.Text = "Different\r\nEnd Zone";
            this.checkBoxDifferentEnd.UseVisualStyleBackColor = true;
            // 
            // comboBoxEndTimezone
            // 
            this.comboBoxEndTimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndTimezone.FormattingEnabled = true;
            this.comboBoxEndTimezone.Location = new System.Drawing.Point(210, 13);
            this.comboBoxEndTimezone.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxEndTimezone.Name = "comboBoxEndTimezone";
            this.comboBoxEndTimezone.Size = new System.Drawing.Size(238, 33);
            this.comboBoxEndTimezone.TabIndex = 63;
            // 
            // labelEndTimezone
            // 
            this.labelEndTimezone.AutoSize = true;
            this.labelEndTimezone.Location = new System.Drawing.Point(150, 19);
            this.labelEndTimezone.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelEndTimezone.Name = "labelEndTimezone";
            this.labelEndTimezone.Size = new System.Drawing.Size(56, 25);
            this.labelEndTimezone.TabIndex = 62;
            this.labelEndTimezone.Text = "End:";
            // 
            // labelStartTimezone
            // 
            this.labelStartTimezone.AutoSize = true;
            this.labelStartTimezone.Location = new System.Drawing.Point(234, 21);
            this.labelStartTimezone.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelStartTimezone.Name = "labelStartTimezone";
            this.labelStartTimezone.Size = new System.Drawing.Size(63, 25);
            this.labelStartTimezone.TabIndex = 60;
            this.labelStartTimezone.Text = "Start:";
            // 
            // comboBoxStartTimezone
            // 
            this.comboBoxStartTimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartTimezone.FormattingEnabled = true;
            this.comboBoxStartTimezone.Location = new System.Drawing.Point(298, 15);
            this.comboBoxStartTimezone.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxStartTimezone.Name = "comboBoxStartTimezone";
            this.comboBoxStartTimezone.Size = new System.Drawing.Size(238, 33);
            this.comboBoxStartTimezone.TabIndex = 61;
            // 
            // checkBoxControlledPanelRecurrence
            // 
            this.checkBoxControlledPanelRecurrence.BoundCheckBox = this.checkBoxRecurrenceEditor;
            this.checkBoxControlledPanelRecurrence.Controls.Add(this.buttonOpenRecurrenceEditor);
            this.checkBoxControlledPanelRecurrence.Controls.Add(this.checkBoxRecurrenceEditor);
            this.checkBoxControlledPanelRecurrence.InvertedBehavior = false;
            this.checkBoxControlledPanelRecurrence.Location = new System.Drawing.Point(0, 1089);
            this.checkBoxControlledPanelRecurrence.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelRecurrence.Name = "checkBoxControlledPanelRecurrence";
            this.checkBoxControlledPanelRecurrence.Size = new System.Drawing.Size(1028, 58);
            this.checkBoxControlledPanelRecurrence.TabIndex = 83;
            // 
            // checkBoxRecurrenceEditor
            // 
            this.checkBoxRecurrenceEditor.AutoSize = true;
            this.checkBoxRecurrenceEditor.Location = new System.Drawing.Point(6, 13);
            this.checkBoxRecurrenceEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxRecurrenceEditor.Name = "checkBoxRecurrenceEditor";
            this.checkBoxRecurrenceEditor.Size = new System.Drawing.Size(202, 29);
            this.checkBoxRecurrenceEditor.TabIndex = 57;
            this.checkBoxRecurrenceEditor.Text = "Edit recurrence?";
            this.checkBoxRecurrenceEditor.UseVisualStyleBackColor = true;
            // 
            // buttonOpenRecurrenceEditor
            // 
            this.buttonOpenRecurrenceEditor.Location = new System.Drawing.Point(226, 6);
            this.buttonOpenRecurrenceEditor.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOpenRecurrenceEditor.Name = "buttonOpenRecurrenceEditor";
            this.buttonOpenRecurrenceEditor.Size = new System.Drawing.Size(208, 44);
            this.buttonOpenRecurrenceEditor.TabIndex = 58;
            this.buttonOpenRecurrenceEditor.Text = "Recurrence Editor";
            this.buttonOpenRecurrenceEditor.UseVisualStyleBackColor = true;
            this.buttonOpenRecurrenceEditor.Click += new System.EventHandler(this.ButtonOpenRecurrenceEditor_Click);
            // 
            // checkBoxControlledPanelGuests
            // 
            this.checkBoxControlledPanelGuests.BoundCheckBox = this.checkBoxGuestsEditor;
            this.checkBoxControlledPanelGuests.Controls.Add(this.waterMarkTextBoxGuestEmails);
            this.checkBoxControlledPanelGuests.Controls.Add(this.checkBoxGuestsEditor);
            this.checkBoxControlledPanelGuests.Controls.Add(this.comboBoxGuestsAddRemove);
            this.checkBoxControlledPanelGuests.InvertedBehavior = false;
            this.checkBoxControlledPanelGuests.Location = new System.Drawing.Point(0, 1147);
            this.checkBoxControlledPanelGuests.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelGuests.Name = "checkBoxControlledPanelGuests";
            this.checkBoxControlledPanelGuests.Size = new System.Drawing.Size(1028, 67);
            this.checkBoxControlledPanelGuests.TabIndex = 85;
            // 
            // checkBoxGuestsEditor
            // 
            this.checkBoxGuestsEditor.AutoSize = true;
            this.checkBoxGuestsEditor.Location = new System.Drawing.Point(6, 12);
            this.checkBoxGuestsEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxGuestsEditor.Name = "checkBoxGuestsEditor";
            this.checkBoxGuestsEditor.Size = new System.Drawing.Size(163, 29);
            this.checkBoxGuestsEditor.TabIndex = 19;
            this.checkBoxGuestsEditor.Text = "Edit guests?";
            this.checkBoxGuestsEditor.UseVisualStyleBackColor = true;
            // 
            // waterMarkTextBoxGuestEmails
            // 
            this.waterMarkTextBoxGuestEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.waterMarkTextBoxGuestEmails.Location = new System.Drawing.Point(324, 8);
            this.waterMarkTextBoxGuestEmails.Margin = new System.Windows.Forms.Padding(6);
            this.waterMarkTextBoxGuestEmails.Name = "waterMarkTextBoxGuestEmails";
            this.waterMarkTextBoxGuestEmails.Size = new System.Drawing.Size(694, 32);
            this.waterMarkTextBoxGuestEmails.TabIndex = 75;
            this.waterMarkTextBoxGuestEmails.WaterMarkColor = System.Drawing.Color.Gray;
            this.waterMarkTextBoxGuestEmails.WaterMarkText = "Guest email(s)";
            // 
            // comboBoxGuestsAddRemove
            // 
            this.comboBoxGuestsAddRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGuestsAddRemove.FormattingEnabled = true;
            this.comboBoxGuestsAddRemove.Items.AddRange(new object[] {
            "Add",
            "Remove"});
            this.comboBoxGuestsAddRemove.Location = new System.Drawing.Point(178, 6);
            this.comboBoxGuestsAddRemove.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxGuestsAddRemove.Name = "comboBoxGuestsAddRemove";
            this.comboBoxGuestsAddRemove.Size = new System.Drawing.Size(130, 33);
            this.comboBoxGuestsAddRemove.TabIndex = 22;
            // 
            // checkBoxControlledPanelReminders
            // 
            this.checkBoxControlledPanelReminders.BoundCheckBox = this.checkBoxRemindersEditor;
            this.checkBoxControlledPanelReminders.Controls.Add(this.comboBoxControlledPanelReminders);
            this.checkBoxControlledPanelReminders.Controls.Add(this.checkBoxRemindersEditor);
            this.checkBoxControlledPanelReminders.Controls.Add(this.comboBoxReminderAddRemove);
            this.checkBoxControlledPanelReminders.InvertedBehavior = false;
            this.checkBoxControlledPanelReminders.Location = new System.Drawing.Point(0, 1214);
            this.checkBoxControlledPanelReminders.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelReminders.Name = "checkBoxControlledPanelReminders";
            this.checkBoxControlledPanelReminders.Size = new System.Drawing.Size(1028, 173);
            this.checkBoxControlledPanelReminders.TabIndex = 84;
            // 
            // checkBoxRemindersEditor
            // 
            this.checkBoxRemindersEditor.AutoSize = true;
            this.checkBoxRemindersEditor.Location = new System.Drawing.Point(6, 23);
            this.checkBoxRemindersEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxRemindersEditor.Name = "checkBoxRemindersEditor";
            this.checkBoxRemindersEditor.Size = new System.Drawing.Size(194, 29);
            this.checkBoxRemindersEditor.TabIndex = 19;
            this.checkBoxRemindersEditor.Text = "Edit reminders?";
            this.checkBoxRemindersEditor.UseVisualStyleBackColor = true;
            // 
            // comboBoxControlledPanelReminders
            // 
            this.comboBoxControlledPanelReminders.BoundComboBox = this.comboBoxReminderAddRemove;
            this.comboBoxControlledPanelReminders.ColumnCount = 1;
            this.comboBoxControlledPanelReminders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.comboBoxControlledPanelReminders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.comboBoxControlledPanelReminders.Controls.Add(this.panel2, 0, 0);
            this.comboBoxControlledPanelReminders.Controls.Add(this.comboBoxRemoveRemindersTypeSelector, 0, 1);
            this.comboBoxControlledPanelReminders.Location = new System.Drawing.Point(350, 0);
            this.comboBoxControlledPanelReminders.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelReminders.Name = "comboBoxControlledPanelReminders";
            this.comboBoxControlledPanelReminders.RowCount = 2;
            this.comboBoxControlledPanelReminders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.comboBoxControlledPanelReminders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.comboBoxControlledPanelReminders.Size = new System.Drawing.Size(494, 150);
            this.comboBoxControlledPanelReminders.TabIndex = 21;
            // 
            // comboBoxReminderAddRemove
            // 
            this.comboBoxReminderAddRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReminderAddRemove.FormattingEnabled = true;
            this.comboBoxReminderAddRemove.Items.AddRange(new object[] {
            "Add",
            "Remove"});
            this.comboBoxReminderAddRemove.Location = new System.Drawing.Point(204, 17);
            this.comboBoxReminderAddRemove.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxReminderAddRemove.Name = "comboBoxReminderAddRemove";
            this.comboBoxReminderAddRemove.Size = new System.Drawing.Size(130, 33);
            this.comboBoxReminderAddRemove.TabIndex = 22;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboBoxAddRemindersTypeSelector);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.numericUpDownAddReminder);
            this.panel2.Controls.Add(this.comboBoxTimeTypePicker3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(6, 6);
            this.panel2.Margin = new System.Windows.Forms.Padding(6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(482, 63);
            this.panel2.TabIndex = 21;
            // 
            // comboBoxAddRemindersTypeSelector
            // 
            this.comboBoxAddRemindersTypeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddRemindersTypeSelector.FormattingEnabled = true;
            this.comboBoxAddRemindersTypeSelector.Items.AddRange(new object[] {
            "Notification",
            "Email"});
            this.comboBoxAddRemindersTypeSelector.Location = new System.Drawing.Point(6, 12);
            this.comboBoxAddRemindersTypeSelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxAddRemindersTypeSelector.Name = "comboBoxAddRemindersTypeSelector";
            this.comboBoxAddRemindersTypeSelector.Size = new System.Drawing.Size(158, 33);
            this.comboBoxAddRemindersTypeSelector.TabIndex = 36;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(406, 21);
            this.label9.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 25);
            this.label9.TabIndex = 39;
            this.label9.Text = "before";
            // 
            // numericUpDownAddReminder
            // 
            this.numericUpDownAddReminder.Location = new System.Drawing.Point(180, 13);
            this.numericUpDownAddReminder.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownAddReminder.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownAddReminder.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAddReminder.Name = "numericUpDownAddReminder";
            this.numericUpDownAddReminder.Size = new System.Drawing.Size(80, 31);
            this.numericUpDownAddReminder.TabIndex = 37;
            this.numericUpDownAddReminder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxTimeTypePicker3
            // 
            this.comboBoxTimeTypePicker3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeTypePicker3.FormattingEnabled = true;
            this.comboBoxTimeTypePicker3.Items.AddRange(new object[] {
            "Minutes",
            "Hours",
            "Days",
            "Weeks"});
            this.comboBoxTimeTypePicker3.Location = new System.Drawing.Point(272, 12);
            this.comboBoxTimeTypePicker3.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxTimeTypePicker3.Name = "comboBoxTimeTypePicker3";
            this.comboBoxTimeTypePicker3.Size = new System.Drawing.Size(118, 33);
            this.comboBoxTimeTypePicker3.TabIndex = 38;
            // 
            // comboBoxRemoveRemindersTypeSelector
            // 
            this.comboBoxRemoveRemindersTypeSelector.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxRemoveRemindersTypeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRemoveRemindersTypeSelector.FormattingEnabled = true;
            this.comboBoxRemoveRemindersTypeSelector.Items.AddRange(new object[] {
            "Notification",
            "Email",
            "All"});
            this.comboBoxRemoveRemindersTypeSelector.Location = new System.Drawing.Point(6, 96);
            this.comboBoxRemoveRemindersTypeSelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxRemoveRemindersTypeSelector.Name = "comboBoxRemoveRemindersTypeSelector";
            this.comboBoxRemoveRemindersTypeSelector.Size = new System.Drawing.Size(238, 33);
            this.comboBoxRemoveRemindersTypeSelector.TabIndex = 20;
            // 
            // checkBoxControlledPanelVisibility
            // 
            this.checkBoxControlledPanelVisibility.BoundCheckBox = this.checkBoxVisibilityEditor;
            this.checkBoxControlledPanelVisibility.Controls.Add(this.comboBoxVisibilitySelector);
            this.checkBoxControlledPanelVisibility.Controls.Add(this.checkBoxVisibilityEditor);
            this.checkBoxControlledPanelVisibility.InvertedBehavior = false;
            this.checkBoxControlledPanelVisibility.Location = new System.Drawing.Point(0, 1387);
            this.checkBoxControlledPanelVisibility.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelVisibility.Name = "checkBoxControlledPanelVisibility";
            this.checkBoxControlledPanelVisibility.Size = new System.Drawing.Size(1028, 54);
            this.checkBoxControlledPanelVisibility.TabIndex = 86;
            // 
            // checkBoxVisibilityEditor
            // 
            this.checkBoxVisibilityEditor.AutoSize = true;
            this.checkBoxVisibilityEditor.Location = new System.Drawing.Point(6, 13);
            this.checkBoxVisibilityEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxVisibilityEditor.Name = "checkBoxVisibilityEditor";
            this.checkBoxVisibilityEditor.Size = new System.Drawing.Size(213, 29);
            this.checkBoxVisibilityEditor.TabIndex = 21;
            this.checkBoxVisibilityEditor.Text = "Change visibility?";
            this.checkBoxVisibilityEditor.UseVisualStyleBackColor = true;
            // 
            // comboBoxVisibilitySelector
            // 
            this.comboBoxVisibilitySelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVisibilitySelector.FormattingEnabled = true;
            this.comboBoxVisibilitySelector.Items.AddRange(new object[] {
            "Calendar Default",
            "Public",
            "Private"});
            this.comboBoxVisibilitySelector.Location = new System.Drawing.Point(258, 6);
            this.comboBoxVisibilitySelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxVisibilitySelector.Name = "comboBoxVisibilitySelector";
            this.comboBoxVisibilitySelector.Size = new System.Drawing.Size(238, 33);
            this.comboBoxVisibilitySelector.TabIndex = 22;
            // 
            // checkBoxControlledPanelTransparency
            // 
            this.checkBoxControlledPanelTransparency.BoundCheckBox = this.checkBoxTransparencyEditor;
            this.checkBoxControlledPanelTransparency.Controls.Add(this.comboBoxTransparencySelector);
            this.checkBoxControlledPanelTransparency.Controls.Add(this.checkBoxTransparencyEditor);
            this.checkBoxControlledPanelTransparency.InvertedBehavior = false;
            this.checkBoxControlledPanelTransparency.Location = new System.Drawing.Point(0, 1441);
            this.checkBoxControlledPanelTransparency.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelTransparency.Name = "checkBoxControlledPanelTransparency";
            this.checkBoxControlledPanelTransparency.Size = new System.Drawing.Size(1028, 56);
            this.checkBoxControlledPanelTransparency.TabIndex = 87;
            // 
            // checkBoxTransparencyEditor
            // 
            this.checkBoxTransparencyEditor.AutoSize = true;
            this.checkBoxTransparencyEditor.Location = new System.Drawing.Point(6, 13);
            this.checkBoxTransparencyEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxTransparencyEditor.Name = "checkBoxTransparencyEditor";
            this.checkBoxTransparencyEditor.Size = new System.Drawing.Size(268, 29);
            this.checkBoxTransparencyEditor.TabIndex = 23;
            this.checkBoxTransparencyEditor.Text = "Change \"Show me as\"?";
            this.checkBoxTransparencyEditor.UseVisualStyleBackColor = true;
            // 
            // comboBoxTransparencySelector
            // 
            this.comboBoxTransparencySelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransparencySelector.FormattingEnabled = true;
            this.comboBoxTransparencySelector.Items.AddRange(new object[] {
            "Available",
            "Busy"});
            this.comboBoxTransparencySelector.Location = new System.Drawing.Point(298, 6);
            this.comboBoxTransparencySelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxTransparencySelector.Name = "comboBoxTransparencySelector";
            this.comboBoxTransparencySelector.Size = new System.Drawing.Size(198, 33);
            this.comboBoxTransparencySelector.TabIndex = 24;
            // 
            // checkBoxControlledPanelColor
            // 
            this.checkBoxControlledPanelColor.BoundCheckBox = this.checkBoxColorEditor;
            this.checkBoxControlledPanelColor.Controls.Add(this.comboBoxColorSelector);
            this.checkBoxControlledPanelColor.Controls.Add(this.checkBoxColorEditor);
            this.checkBoxControlledPanelColor.InvertedBehavior = false;
            this.checkBoxControlledPanelColor.Location = new System.Drawing.Point(0, 1497);
            this.checkBoxControlledPanelColor.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelColor.Name = "checkBoxControlledPanelColor";
            this.checkBoxControlledPanelColor.Size = new System.Drawing.Size(1028, 54);
            this.checkBoxControlledPanelColor.TabIndex = 88;
            // 
            // checkBoxColorEditor
            // 
            this.checkBoxColorEditor.AutoSize = true;
            this.checkBoxColorEditor.Location = new System.Drawing.Point(6, 10);
            this.checkBoxColorEditor.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxColorEditor.Name = "checkBoxColorEditor";
            this.checkBoxColorEditor.Size = new System.Drawing.Size(184, 29);
            this.checkBoxColorEditor.TabIndex = 26;
            this.checkBoxColorEditor.Text = "Change color?";
            this.checkBoxColorEditor.UseVisualStyleBackColor = true;
            // 
            // comboBoxColorSelector
            // 
            this.comboBoxColorSelector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxColorSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorSelector.ForeColor = System.Drawing.Color.Transparent;
            this.comboBoxColorSelector.FormattingEnabled = true;
            this.comboBoxColorSelector.Location = new System.Drawing.Point(218, 6);
            this.comboBoxColorSelector.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxColorSelector.Name = "comboBoxColorSelector";
            this.comboBoxColorSelector.Size = new System.Drawing.Size(278, 32);
            this.comboBoxColorSelector.TabIndex = 25;
            this.comboBoxColorSelector.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxColorSelector_DrawItem);
            this.comboBoxColorSelector.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColorSelector_SelectedIndexChanged);
            // 
            // checkBoxControlledPanelConferencing
            // 
            this.checkBoxControlledPanelConferencing.BoundCheckBox = this.checkBoxEditConferencing;
            this.checkBoxControlledPanelConferencing.Controls.Add(this.comboBoxControlledPanelConferencingType);
            this.checkBoxControlledPanelConferencing.Controls.Add(this.checkBoxEditConferencing);
            this.checkBoxControlledPanelConferencing.Controls.Add(this.comboBoxConferencingAddRemove);
            this.checkBoxControlledPanelConferencing.InvertedBehavior = false;
            this.checkBoxControlledPanelConferencing.Location = new System.Drawing.Point(0, 1551);
            this.checkBoxControlledPanelConferencing.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxControlledPanelConferencing.Name = "checkBoxControlledPanelConferencing";
            this.checkBoxControlledPanelConferencing.Size = new System.Drawing.Size(1028, 106);
            this.checkBoxControlledPanelConferencing.TabIndex = 86;
            // 
            // checkBoxEditConferencing
            // 
            this.checkBoxEditConferencing.AutoSize = true;
            this.checkBoxEditConferencing.Location = new System.Drawing.Point(6, 12);
            this.checkBoxEditConferencing.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxEditConferencing.Name = "checkBoxEditConferencing";
            this.checkBoxEditConferencing.Size = new System.Drawing.Size(223, 29);
            this.checkBoxEditConferencing.TabIndex = 19;
            this.checkBoxEditConferencing.Text = "Edit conferencing?";
            this.checkBoxEditConferencing.UseVisualStyleBackColor = true;
            // 
            // comboBoxControlledPanelConferencingType
            // 
            this.comboBoxControlledPanelConferencingType.BoundComboBox = this.comboBoxConferencingAddRemove;
            this.comboBoxControlledPanelConferencingType.ColumnCount = 1;
            this.comboBoxControlledPanelConferencingType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.comboBoxControlledPanelConferencingType.Controls.Add(this.panel3, 0, 0);
            this.comboBoxControlledPanelConferencingType.Location = new System.Drawing.Point(383, 0);
            this.comboBoxControlledPanelConferencingType.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxControlledPanelConferencingType.Name = "comboBoxControlledPanelConferencingType";
            this.comboBoxControlledPanelConferencingType.RowCount = 2;
            this.comboBoxControlledPanelConferencingType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.55556F));
            this.comboBoxControlledPanelConferencingType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.44444F));
            this.comboBoxControlledPanelConferencingType.Size = new System.Drawing.Size(527, 99);
            this.comboBoxControlledPanelConferencingType.TabIndex = 74;
            // 
            // comboBoxConferencingAddRemove
            // 
            this.comboBoxConferencingAddRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConferencingAddRemove.FormattingEnabled = true;
            this.comboBoxConferencingAddRemove.Items.AddRange(new object[] {
            "Add",
            "Remove"});
            this.comboBoxConferencingAddRemove.Location = new System.Drawing.Point(241, 6);
            this.comboBoxConferencingAddRemove.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxConferencingAddRemove.Name = "comboBoxConferencingAddRemove";
            this.comboBoxConferencingAddRemove.Size = new System.Drawing.Size(130, 33);
            this.comboBoxConferencingAddRemove.TabIndex = 22;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBoxConferencingType);
            this.panel3.Controls.Add(this.checkBoxOverwriteExistingConferencing);
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(521, 49);
            this.panel3.TabIndex = 46;
            // 
            // comboBoxConferencingType
            // 
            this.comboBoxConferencingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConferencingType.FormattingEnabled = true;
            this.comboBoxConferencingType.Items.AddRange(new object[] {
            "Hangouts",
            "Hangouts Meet"});
            this.comboBoxConferencingType.Location = new System.Drawing.Point(6, 1);
            this.comboBoxConferencingType.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxConferencingType.Name = "comboBoxConferencingType";
            this.comboBoxConferencingType.Size = new System.Drawing.Size(232, 33);
            this.comboBoxConferencingType.TabIndex = 45;
            // 
            // checkBoxOverwriteExistingConferencing
            // 
            this.checkBoxOverwriteExistingConferencing.AutoSize = true;
            this.checkBoxOverwriteExistingConferencing.Location = new System.Drawing.Point(248, 6);
            this.checkBoxOverwriteExistingConferencing.Name = "checkBoxOverwriteExistingConferencing";
            this.checkBoxOverwriteExistingConferencing.Size = new System.Drawing.Size(215, 29);
            this.checkBoxOverwriteExistingConferencing.TabIndex = 89;
            this.checkBoxOverwriteExistingConferencing.Text = "Overwrite existing";
            this.checkBoxOverwriteExistingConferencing.UseVisualStyleBackColor = true;
            // 
            // EditorControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxControlledPanelDelete);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "EditorControls";
            this.Size = new System.Drawing.Size(1908, 1887);
            this.Load += new System.EventHandler(this.EditorControls_Load);
            this.checkBoxControlledPanelDelete.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.checkBoxControlledPanelTitle.ResumeLayout(false);
            this.checkBoxControlledPanelTitle.PerformLayout();
            this.comboBoxControlledPanelTitle.ResumeLayout(false);
            this.comboBoxControlledPanelTitle.PerformLayout();
            this.checkBoxControlledPanelLocation.ResumeLayout(false);
            this.checkBoxControlledPanelLocation.PerformLayout();
            this.comboBoxControlledPanelLocation.ResumeLayout(false);
            this.comboBoxControlledPanelLocation.PerformLayout();
            this.checkBoxControlledPanelDescription.ResumeLayout(false);
            this.checkBoxControlledPanelDescription.PerformLayout();
            this.comboBoxControlledPanelDescription.ResumeLayout(false);
            this.comboBoxControlledPanelDescription.PerformLayout();
            this.checkBoxControlledPanelCopyMove.ResumeLayout(false);
            this.checkBoxControlledPanelCopyMove.PerformLayout();
            this.comboBoxControlledPanelCopyMove.ResumeLayout(false);
            this.panelCopyMoveAmount.ResumeLayout(false);
            this.panelCopyMoveAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartTimePicker)).EndInit();
            this.checkBoxControlledPanelDuration.ResumeLayout(false);
            this.checkBoxControlledPanelDuration.PerformLayout();
            this.comboBoxControlledPanelDuration.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.checkBoxControlledPanelSpecificAmount.ResumeLayout(false);
            this.checkBoxControlledPanelSpecificAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpecificDurationPicker)).EndInit();
            this.panelByAmount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationPicker)).EndInit();
            this.checkBoxControlledPanelTimezone.ResumeLayout(false);
            this.checkBoxControlledPanelTimezone.PerformLayout();
            this.checkBoxControlledPanelDifferentEndTimezone.ResumeLayout(false);
            this.checkBoxControlledPanelDifferentEndTimezone.PerformLayout();
            this.checkBoxControlledPanelRecurrence.ResumeLayout(false);
            this.checkBoxControlledPanelRecurrence.PerformLayout();
            this.checkBoxControlledPanelGuests.ResumeLayout(false);
            this.checkBoxControlledPanelGuests.PerformLayout();
            this.checkBoxControlledPanelReminders.ResumeLayout(false);
            this.checkBoxControlledPanelReminders.PerformLayout();
            this.comboBoxControlledPanelReminders.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddReminder)).EndInit();
            this.checkBoxControlledPanelVisibility.ResumeLayout(false);
            this.checkBoxControlledPanelVisibility.PerformLayout();
            this.checkBoxControlledPanelTransparency.ResumeLayout(false);
            this.checkBoxControlledPanelTransparency.PerformLayout();
            this.checkBoxControlledPanelColor.ResumeLayout(false);
            this.checkBoxControlledPanelColor.PerformLayout();
            this.checkBoxControlledPanelConferencing.ResumeLayout(false);
            this.checkBoxControlledPanelConferencing.PerformLayout();
            this.comboBoxControlledPanelConferencingType.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public CheckBoxControlledPanel checkBoxControlledPanelDelete;
        public FlowLayoutPanel flowLayoutPanel;
        public CheckBoxControlledPanel checkBoxControlledPanelCopyMove;
        public CheckBoxControlledPanel checkBoxControlledPanelDuration;
        public CheckBoxControlledPanel checkBoxControlledPanelTitle;
        public CheckBoxControlledPanel checkBoxControlledPanelLocation;
        public CheckBoxControlledPanel checkBoxControlledPanelDescription;
        public CheckBoxControlledPanel checkBoxControlledPanelTimezone;
        public CheckBoxControlledPanel checkBoxControlledPanelRecurrence;
        public CheckBoxControlledPanel checkBoxControlledPanelReminders;
        public CheckBoxControlledPanel checkBoxControlledPanelVisibility;
        public CheckBoxControlledPanel checkBoxControlledPanelTransparency;
        public CheckBoxControlledPanel checkBoxControlledPanelColor;

        public CheckBox checkBoxCopyMoveEditor;
        public ComboBox comboBoxCopyMoveMethod;
        private Panel panelCopyMoveAmount;
        public CheckBox checkBoxStartTimeEditorRetainEndTime;
        public NumericUpDown numericUpDownStartTimePicker;
        public ComboBox comboBoxEarlierLaterPicker;
        public ComboBox comboBoxTimeTypePicker;
        public DateTimePicker dateTimePickerStartTimeEditor;
        public ComboBox comboBoxCopyMoveCalendarSelector;
        public ComboBox comboBoxCopyMoveSelector;
        public ComboBoxControlledPanel comboBoxControlledPanelCopyMove;

        public CheckBox checkBoxDurationEditor;
        public ComboBox comboBoxChangeDurationMethod;
        private Panel panel1;
        public DateTimePicker dateTimePickerDurationEnd;
        public DateTimePicker dateTimePickerDurationStart;
        public Label labelDurationTo;
        public CheckBox checkBoxDurationEditorAllDay;
        public NumericUpDown numericUpDownSpecificDurationPicker;
        public ComboBox comboBoxSpecificTimeTypePicker;
        private Panel panelByAmount;
        public NumericUpDown numericUpDownDurationPicker;
        public ComboBox comboBoxLongerShorterPicker;
        public ComboBox comboBoxTimeTypePicker2;
        public ComboBoxControlledPanel comboBoxControlledPanelDuration;
        public CheckBoxControlledPanel checkBoxControlledPanelSpecificAmount;

        public CheckBox checkBoxTitleEditor;
        public ComboBox comboBoxTitleAppendReplace;
        public ComboBox comboBoxBeginningEndSelector;
        public CheckBox checkBoxLocationEditor;
        public ComboBox comboBoxLocationAppendReplace;
        public ComboBox comboBoxBeginningEndSelector2;
        public CheckBox checkBoxDescriptionEditor;
        public ComboBox comboBoxDescriptionAppendReplace;
        public ComboBox comboBoxBeginningEndSelector3;
        public ComboBoxControlledPanel comboBoxControlledPanelTitle;
        public ComboBoxControlledPanel comboBoxControlledPanelLocation;
        public ComboBoxControlledPanel comboBoxControlledPanelDescription;

        public CheckBox checkBoxTimezoneEditor;
        public CheckBox checkBoxDifferentEnd;
        public ComboBox comboBoxEndTimezone;
        public Label labelEndTimezone;
        public Label labelStartTimezone;
        public ComboBox comboBoxStartTimezone;
        public CheckBoxControlledPanel checkBoxControlledPanelDifferentEndTimezone;

        public CheckBox checkBoxDeleteEditor;
        public CheckBox checkBoxRecurrenceEditor;
        public Button buttonOpenRecurrenceEditor;

        public CheckBox checkBoxRemindersEditor;
        private Panel panel2;
        public ComboBox comboBoxRemoveRemindersTypeSelector;
        public ComboBoxControlledPanel comboBoxControlledPanelReminders;
        public ComboBox comboBoxReminderAddRemove;
        public ComboBox comboBoxAddRemindersTypeSelector;
        public NumericUpDown numericUpDownAddReminder;
        public ComboBox comboBoxTimeTypePicker3;
        public Label label9;

        public CheckBox checkBoxVisibilityEditor;
        public ComboBox comboBoxVisibilitySelector;

        public CheckBox checkBoxTransparencyEditor;
        public ComboBox comboBoxTransparencySelector;

        public CheckBox checkBoxColorEditor;
        public ComboBox comboBoxColorSelector;

        public CheckBoxControlledPanel checkBoxControlledPanelGuests;
        public CheckBox checkBoxGuestsEditor;
        public ComboBox comboBoxGuestsAddRemove;

        public WaterMarkTextBox waterMarkTextBoxTitleEditor;
        public WaterMarkTextBox waterMarkTextBoxTitleReplaceText;
        public WaterMarkTextBox waterMarkTextBoxLocationEditor;
        public WaterMarkTextBox waterMarkTextBoxLocationReplaceText;
        public WaterMarkTextBox waterMarkTextBoxDescriptionReplaceText;
        public WaterMarkRichTextBox waterMarkRichTextBoxDescriptionEditor;
        public WaterMarkTextBox waterMarkTextBoxGuestEmails;
        public CheckBoxControlledPanel checkBoxControlledPanelConferencing;
        public CheckBox checkBoxEditConferencing;
        public ComboBoxControlledPanel comboBoxControlledPanelConferencingType;
        public ComboBox comboBoxConferencingAddRemove;
        public ComboBox comboBoxConferencingType;
        private Panel panel3;
        public CheckBox checkBoxOverwriteExistingConferencing;
    }
}
