namespace Bulk_Edit_Calendar_Events
{
    partial class Main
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonGetCalendars = new System.Windows.Forms.Button();
            this.buttonGetEvents = new System.Windows.Forms.Button();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.comboBoxCalendarSelector = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonResetEditor = new System.Windows.Forms.Button();
            this.buttonApplyEditor = new System.Windows.Forms.Button();
            this.buttonResetFilters = new System.Windows.Forms.Button();
            this.checkBoxAllDayFilter = new System.Windows.Forms.CheckBox();
            this.checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
            this.textBoxLocationFilter = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxDescriptionFilter = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTitleFilter = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonApplyFilter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.checkedListBoxEvents = new System.Windows.Forms.CheckedListBox();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.numericUpDownEventQuantity = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxFilteredVisbility = new System.Windows.Forms.PictureBox();
            this.pictureBoxCreatorVariables = new System.Windows.Forms.PictureBox();
            this.pictureBoxImportEventParameters = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageSearch = new System.Windows.Forms.TabPage();
            this.splitButtonSearchEnd = new Bulk_Edit_Calendar_Events.SplitButton();
            this.splitButtonSearchStart = new Bulk_Edit_Calendar_Events.SplitButton();
            this.checkBoxUseModalSearch = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchEndDate = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchMaxResults = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchStartDate = new System.Windows.Forms.CheckBox();
            this.textBoxSearchQuery = new System.Windows.Forms.TextBox();
            this.checkBoxSearchQuery = new System.Windows.Forms.CheckBox();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.tabPageFilter = new System.Windows.Forms.TabPage();
            this.groupBoxRecurrenceFilter = new System.Windows.Forms.GroupBox();
            this.radioButtonFilterNonRecurring = new System.Windows.Forms.RadioButton();
            this.radioButtonFilterRecurring = new System.Windows.Forms.RadioButton();
            this.radioButtonFilterAnyRecurrence = new System.Windows.Forms.RadioButton();
            this.checkBoxUseModalFilter = new System.Windows.Forms.CheckBox();
            this.labelDurationFilterMinutes = new System.Windows.Forms.Label();
            this.numericUpDownDurationFilter = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDurationFilter = new System.Windows.Forms.CheckBox();
            this.radioButtonOccurInRange = new System.Windows.Forms.RadioButton();
            this.radioButtonEndInRange = new System.Windows.Forms.RadioButton();
            this.radioButtonStartInRange = new System.Windows.Forms.RadioButton();
            this.dateTimePickerEndTimeWindow = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.checkBoxTimeRangeFilter = new System.Windows.Forms.CheckBox();
            this.dateTimePickerStartTimeWindow = new System.Windows.Forms.DateTimePicker();
            this.tabPageEditor = new System.Windows.Forms.TabPage();
            this.buttonUndoEdit = new System.Windows.Forms.Button();
            this.checkBoxUseModalEditor = new System.Windows.Forms.CheckBox();
            this.tabPageCreator = new System.Windows.Forms.TabPage();
            this.labelCreatorTimezone = new System.Windows.Forms.Label();
            this.comboBoxCreatorTimezone = new System.Windows.Forms.ComboBox();
            this.buttonModelWeek = new System.Windows.Forms.Button();
            this.labelModelWeek = new System.Windows.Forms.Label();
            this.labelSingle = new System.Windows.Forms.Label();
            this.linkLabelRuleHelp = new System.Windows.Forms.LinkLabel();
            this.numericUpDownCreatorRuleQuantity = new System.Windows.Forms.NumericUpDown();
            this.labelCreatorQuantity = new System.Windows.Forms.Label();
            this.buttonExecuteRule = new System.Windows.Forms.Button();
            this.labelRule = new System.Windows.Forms.Label();
            this.richTextBoxCreateRule = new System.Windows.Forms.RichTextBox();
            this.buttonResetCreator = new System.Windows.Forms.Button();
            this.checkBoxCreatorAllDay = new System.Windows.Forms.CheckBox();
            this.listBoxCreator = new System.Windows.Forms.ListBox();
            this.numericUpDownCreatorDuration = new System.Windows.Forms.NumericUpDown();
            this.labelCreatorDuration = new System.Windows.Forms.Label();
            this.buttonCreateAdd = new System.Windows.Forms.Button();
            this.dateTimePickerCreateDate = new System.Windows.Forms.DateTimePicker();
            this.labelCreateDates = new System.Windows.Forms.Label();
            this.buttonCreateEvents = new System.Windows.Forms.Button();
            this.richTextBoxCreateDescription = new System.Windows.Forms.RichTextBox();
            this.labelCreateDescription = new System.Windows.Forms.Label();
            this.textBoxCreateLocation = new System.Windows.Forms.TextBox();
            this.labelCreateLocation = new System.Windows.Forms.Label();
            this.labelCreateTitle = new System.Windows.Forms.Label();
            this.textBoxCreateTitle = new System.Windows.Forms.TextBox();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.labelSelectedNumber = new System.Windows.Forms.Label();
            this.labelReadOnlyWarning = new System.Windows.Forms.Label();
            this.pictureBoxSortEvents = new System.Windows.Forms.PictureBox();
            this.pictureBoxFeedback = new System.Windows.Forms.PictureBox();
            this.pictureBoxHelp = new System.Windows.Forms.PictureBox();
            this.pictureBoxShowDonation = new System.Windows.Forms.PictureBox();
            this.pictureBoxExportLog = new System.Windows.Forms.PictureBox();
            this.pictureBoxOpenCalendar = new System.Windows.Forms.PictureBox();
            this.pictureBoxSettings = new System.Windows.Forms.PictureBox();
            this.pictureBoxSelectAll = new System.Windows.Forms.PictureBox();
            this.pictureBoxDeselect = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.flowLayoutPanelToolbar = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBoxExportEvents = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilteredVisbility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCreatorVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImportEventParameters)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageSearch.SuspendLayout();
            this.tabPageFilter.SuspendLayout();
            this.groupBoxRecurrenceFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationFilter)).BeginInit();
            this.tabPageEditor.SuspendLayout();
            this.tabPageCreator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCreatorRuleQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCreatorDuration)).BeginInit();
            this.tabPageLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSortEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeedback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShowDonation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeselect)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.flowLayoutPanelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonGetCalendars
            // 
            this.buttonGetCalendars.Location = new System.Drawing.Point(265, 5);
            this.buttonGetCalendars.Name = "buttonGetCalendars";
            this.buttonGetCalendars.Size = new System.Drawing.Size(102, 23);
            this.buttonGetCalendars.TabIndex = 0;
            this.buttonGetCalendars.Text = "Get Calendars";
            this.buttonGetCalendars.UseVisualStyleBackColor = true;
            this.buttonGetCalendars.Click += new System.EventHandler(this.buttonGetCalendars_Click);
            // 
            // buttonGetEvents
            // 
            this.buttonGetEvents.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonGetEvents.Enabled = false;
            this.buttonGetEvents.Location = new System.Drawing.Point(367, 432);
            this.buttonGetEvents.Name = "buttonGetEvents";
            this.buttonGetEvents.Size = new System.Drawing.Size(188, 23);
            this.buttonGetEvents.TabIndex = 1;
            this.buttonGetEvents.Text = "Get Events for Selected Calendar";
            this.buttonGetEvents.UseVisualStyleBackColor = true;
            this.buttonGetEvents.Click += new System.EventHandler(this.buttonGetEvents_Click);
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.BackColor = System.Drawing.SystemColors.MenuText;
            this.richTextBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxLog.ForeColor = System.Drawing.SystemColors.Window;
            this.richTextBoxLog.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.Size = new System.Drawing.Size(561, 461);
            this.richTextBoxLog.TabIndex = 2;
            this.richTextBoxLog.Text = "";
            // 
            // comboBoxCalendarSelector
            // 
            this.comboBoxCalendarSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCalendarSelector.FormattingEnabled = true;
            this.comboBoxCalendarSelector.Location = new System.Drawing.Point(75, 7);
            this.comboBoxCalendarSelector.Name = "comboBoxCalendarSelector";
            this.comboBoxCalendarSelector.Size = new System.Drawing.Size(184, 21);
            this.comboBoxCalendarSelector.TabIndex = 3;
            this.comboBoxCalendarSelector.SelectedIndexChanged += new System.EventHandler(this.comboBoxCalendarSelector_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Calendar:";
            // 
            // buttonResetEditor
            // 
            this.buttonResetEditor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonResetEditor.Location = new System.Drawing.Point(388, 435);
            this.buttonResetEditor.Name = "buttonResetEditor";
            this.buttonResetEditor.Size = new System.Drawing.Size(75, 23);
            this.buttonResetEditor.TabIndex = 11;
            this.buttonResetEditor.Text = "Reset Fields";
            this.buttonResetEditor.UseVisualStyleBackColor = true;
            this.buttonResetEditor.Click += new System.EventHandler(this.buttonResetEditor_Click);
            // 
            // buttonApplyEditor
            // 
            this.buttonApplyEditor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonApplyEditor.Location = new System.Drawing.Point(469, 435);
            this.buttonApplyEditor.Name = "buttonApplyEditor";
            this.buttonApplyEditor.Size = new System.Drawing.Size(89, 23);
            this.buttonApplyEditor.TabIndex = 10;
            this.buttonApplyEditor.Text = "Apply Changes";
            this.buttonApplyEditor.UseVisualStyleBackColor = true;
            this.buttonApplyEditor.Click += new System.EventHandler(this.buttonApplyEditor_Click);
            // 
            // buttonResetFilters
            // 
            this.buttonResetFilters.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonResetFilters.Location = new System.Drawing.Point(402, 435);
            this.buttonResetFilters.Name = "buttonResetFilters";
            this.buttonResetFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonResetFilters.TabIndex = 9;
            this.buttonResetFilters.Text = "Reset Filters";
            this.buttonResetFilters.UseVisualStyleBackColor = true;
            this.buttonResetFilters.Click += new System.EventHandler(this.buttonResetFilters_Click);
            // 
            // checkBoxAllDayFilter
            // 
            this.checkBoxAllDayFilter.AutoSize = true;
            this.checkBoxAllDayFilter.Enabled = false;
            this.checkBoxAllDayFilter.Location = new System.Drawing.Point(205, 192);
            this.checkBoxAllDayFilter.Name = "checkBoxAllDayFilter";
            this.checkBoxAllDayFilter.Size = new System.Drawing.Size(57, 17);
            this.checkBoxAllDayFilter.TabIndex = 8;
            this.checkBoxAllDayFilter.Text = "All-day";
            this.checkBoxAllDayFilter.UseVisualStyleBackColor = true;
            this.checkBoxAllDayFilter.CheckedChanged += new System.EventHandler(this.checkBoxAllDayFilter_CheckedChanged);
            // 
            // checkBoxCaseSensitive
            // 
            this.checkBoxCaseSensitive.AutoSize = true;
            this.checkBoxCaseSensitive.Location = new System.Drawing.Point(11, 82);
            this.checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
            this.checkBoxCaseSensitive.Size = new System.Drawing.Size(100, 17);
            this.checkBoxCaseSensitive.TabIndex = 7;
            this.checkBoxCaseSensitive.Text = "Case-sensitive?";
            this.checkBoxCaseSensitive.UseVisualStyleBackColor = true;
            // 
            // textBoxLocationFilter
            // 
            this.textBoxLocationFilter.Location = new System.Drawing.Point(123, 34);
            this.textBoxLocationFilter.Name = "textBoxLocationFilter";
            this.textBoxLocationFilter.Size = new System.Drawing.Size(182, 20);
            this.textBoxLocationFilter.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Location contains...";
            // 
            // textBoxDescriptionFilter
            // 
            this.textBoxDescriptionFilter.Location = new System.Drawing.Point(123, 57);
            this.textBoxDescriptionFilter.Name = "textBoxDescriptionFilter";
            this.textBoxDescriptionFilter.Size = new System.Drawing.Size(182, 20);
            this.textBoxDescriptionFilter.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Description contains...";
            // 
            // textBoxTitleFilter
            // 
            this.textBoxTitleFilter.Location = new System.Drawing.Point(123, 11);
            this.textBoxTitleFilter.Name = "textBoxTitleFilter";
            this.textBoxTitleFilter.Size = new System.Drawing.Size(182, 20);
            this.textBoxTitleFilter.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Title contains...";
            // 
            // buttonApplyFilter
            // 
            this.buttonApplyFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonApplyFilter.Location = new System.Drawing.Point(483, 435);
            this.buttonApplyFilter.Name = "buttonApplyFilter";
            this.buttonApplyFilter.Size = new System.Drawing.Size(75, 23);
            this.buttonApplyFilter.TabIndex = 0;
            this.buttonApplyFilter.Text = "Apply Filter";
            this.buttonApplyFilter.UseVisualStyleBackColor = true;
            this.buttonApplyFilter.Click += new System.EventHandler(this.buttonApplyFilter_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Event Results";
            // 
            // checkedListBoxEvents
            // 
            this.checkedListBoxEvents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkedListBoxEvents.CheckOnClick = true;
            this.checkedListBoxEvents.FormattingEnabled = true;
            this.checkedListBoxEvents.IntegralHeight = false;
            this.checkedListBoxEvents.Location = new System.Drawing.Point(12, 75);
            this.checkedListBoxEvents.Name = "checkedListBoxEvents";
            this.checkedListBoxEvents.Size = new System.Drawing.Size(243, 451);
            this.checkedListBoxEvents.TabIndex = 0;
            this.checkedListBoxEvents.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.checkedListBoxEvents.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseClick);
            this.checkedListBoxEvents.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            this.checkedListBoxEvents.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseMove);
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(147, 34);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerStartDate.TabIndex = 8;
            // 
            // numericUpDownEventQuantity
            // 
            this.numericUpDownEventQuantity.Location = new System.Drawing.Point(176, 80);
            this.numericUpDownEventQuantity.Maximum = new decimal(new int[] { 2500, 0, 0, 0 });
            this.numericUpDownEventQuantity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEventQuantity.Name = "numericUpDownEventQuantity";
            this.numericUpDownEventQuantity.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownEventQuantity.TabIndex = 12;
            this.numericUpDownEventQuantity.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 250;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 250;
            this.toolTip1.ReshowDelay = 50;
            // 
            // pictureBoxFilteredVisbility
            // 
            this.pictureBoxFilteredVisbility.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.visibility;
            this.pictureBoxFilteredVisbility.Location = new System.Drawing.Point(235, 52);
            this.pictureBoxFilteredVisbility.Name = "pictureBoxFilteredVisbility";
            this.pictureBoxFilteredVisbility.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxFilteredVisbility.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxFilteredVisbility.TabIndex = 22;
            this.pictureBoxFilteredVisbility.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxFilteredVisbility, "Show only checked events");
            this.pictureBoxFilteredVisbility.Click += new System.EventHandler(this.pictureBoxFilteredVisbility_Click);
            // 
            // pictureBoxCreatorVariables
            // 
            this.pictureBoxCreatorVariables.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.Variable1;
            this.pictureBoxCreatorVariables.Location = new System.Drawing.Point(319, 10);
            this.pictureBoxCreatorVariables.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxCreatorVariables.Name = "pictureBoxCreatorVariables";
            this.pictureBoxCreatorVariables.Size = new System.Drawing.Size(22, 20);
            this.pictureBoxCreatorVariables.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCreatorVariables.TabIndex = 28;
            this.pictureBoxCreatorVariables.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCreatorVariables, "See variables that can be used");
            this.pictureBoxCreatorVariables.Click += new System.EventHandler(this.pictureBoxCreatorVariables_Click);
            // 
            // pictureBoxImportEventParameters
            // 
            this.pictureBoxImportEventParameters.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.import;
            this.pictureBoxImportEventParameters.Location = new System.Drawing.Point(294, 10);
            this.pictureBoxImportEventParameters.Name = "pictureBoxImportEventParameters";
            this.pictureBoxImportEventParameters.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxImportEventParameters.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImportEventParameters.TabIndex = 25;
            this.pictureBoxImportEventParameters.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxImportEventParameters, "Import properties from first selected event");
            this.pictureBoxImportEventParameters.Click += new System.EventHandler(this.pictureBoxImportEventParameters_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabPageSearch);
            this.tabControl.Controls.Add(this.tabPageFilter);
            this.tabControl.Controls.Add(this.tabPageEditor);
            this.tabControl.Controls.Add(this.tabPageCreator);
            this.tabControl.Controls.Add(this.tabPageLog);
            this.tabControl.Location = new System.Drawing.Point(261, 39);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(569, 487);
            this.tabControl.TabIndex = 4;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageSearch
            // 
            this.tabPageSearch.Controls.Add(this.splitButtonSearchEnd);
            this.tabPageSearch.Controls.Add(this.splitButtonSearchStart);
            this.tabPageSearch.Controls.Add(this.checkBoxUseModalSearch);
            this.tabPageSearch.Controls.Add(this.checkBoxSearchEndDate);
            this.tabPageSearch.Controls.Add(this.checkBoxSearchMaxResults);
            this.tabPageSearch.Controls.Add(this.checkBoxSearchStartDate);
            this.tabPageSearch.Controls.Add(this.textBoxSearchQuery);
            this.tabPageSearch.Controls.Add(this.checkBoxSearchQuery);
            this.tabPageSearch.Controls.Add(this.dateTimePickerEndDate);
            this.tabPageSearch.Controls.Add(this.buttonGetEvents);
            this.tabPageSearch.Controls.Add(this.dateTimePickerStartDate);
            this.tabPageSearch.Controls.Add(this.numericUpDownEventQuantity);
            this.tabPageSearch.Location = new System.Drawing.Point(4, 22);
            this.tabPageSearch.Name = "tabPageSearch";
            this.tabPageSearch.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageSearch.Size = new System.Drawing.Size(561, 461);
            this.tabPageSearch.TabIndex = 0;
            this.tabPageSearch.Text = "Search";
            this.tabPageSearch.UseVisualStyleBackColor = true;
            // 
            // splitButtonSearchEnd
            // 
            this.splitButtonSearchEnd.Location = new System.Drawing.Point(353, 56);
            this.splitButtonSearchEnd.Name = "splitButtonSearchEnd";
            this.splitButtonSearchEnd.Size = new System.Drawing.Size(89, 23);
            this.splitButtonSearchEnd.TabIndex = 25;
            this.splitButtonSearchEnd.Text = "splitButton1";
            this.splitButtonSearchEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.splitButtonSearchEnd.UseVisualStyleBackColor = true;
            // 
            // splitButtonSearchStart
            // 
            this.splitButtonSearchStart.Location = new System.Drawing.Point(353, 33);
            this.splitButtonSearchStart.Name = "splitButtonSearchStart";
            this.splitButtonSearchStart.Size = new System.Drawing.Size(89, 23);
            this.splitButtonSearchStart.TabIndex = 24;
            this.splitButtonSearchStart.Text = "splitButton1";
            this.splitButtonSearchStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.splitButtonSearchStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseModalSearch
            // 
            this.checkBoxUseModalSearch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxUseModalSearch.AutoSize = true;
            this.checkBoxUseModalSearch.Location = new System.Drawing.Point(3, 441);
            this.checkBoxUseModalSearch.Name = "checkBoxUseModalSearch";
            this.checkBoxUseModalSearch.Size = new System.Drawing.Size(161, 17);
            this.checkBoxUseModalSearch.TabIndex = 23;
            this.checkBoxUseModalSearch.Text = "Remember last used settings";
            this.checkBoxUseModalSearch.UseVisualStyleBackColor = true;
            // 
            // checkBoxSearchEndDate
            // 
            this.checkBoxSearchEndDate.AutoSize = true;
            this.checkBoxSearchEndDate.Location = new System.Drawing.Point(14, 60);
            this.checkBoxSearchEndDate.Name = "checkBoxSearchEndDate";
            this.checkBoxSearchEndDate.Size = new System.Drawing.Size(124, 17);
            this.checkBoxSearchEndDate.TabIndex = 22;
            this.checkBoxSearchEndDate.Text = "End Date (inclusive):";
            this.checkBoxSearchEndDate.UseVisualStyleBackColor = true;
            this.checkBoxSearchEndDate.CheckedChanged += new System.EventHandler(this.checkBoxSearchEndDate_CheckedChanged);
            // 
            // checkBoxSearchMaxResults
            // 
            this.checkBoxSearchMaxResults.AutoSize = true;
            this.checkBoxSearchMaxResults.Checked = true;
            this.checkBoxSearchMaxResults.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchMaxResults.Location = new System.Drawing.Point(14, 83);
            this.checkBoxSearchMaxResults.Name = "checkBoxSearchMaxResults";
            this.checkBoxSearchMaxResults.Size = new System.Drawing.Size(156, 17);
            this.checkBoxSearchMaxResults.TabIndex = 21;
            this.checkBoxSearchMaxResults.Text = "Maximum number of results:";
            this.checkBoxSearchMaxResults.UseVisualStyleBackColor = true;
            this.checkBoxSearchMaxResults.CheckedChanged += new System.EventHandler(this.checkBoxSearchMaxResults_CheckedChanged);
            // 
            // checkBoxSearchStartDate
            // 
            this.checkBoxSearchStartDate.AutoSize = true;
            this.checkBoxSearchStartDate.Location = new System.Drawing.Point(14, 37);
            this.checkBoxSearchStartDate.Name = "checkBoxSearchStartDate";
            this.checkBoxSearchStartDate.Size = new System.Drawing.Size(127, 17);
            this.checkBoxSearchStartDate.TabIndex = 20;
            this.checkBoxSearchStartDate.Text = "Start Date (inclusive):";
            this.checkBoxSearchStartDate.UseVisualStyleBackColor = true;
            this.checkBoxSearchStartDate.CheckedChanged += new System.EventHandler(this.checkBoxSearchStartDate_CheckedChanged);
            // 
            // textBoxSearchQuery
            // 
            this.textBoxSearchQuery.Location = new System.Drawing.Point(112, 12);
            this.textBoxSearchQuery.Name = "textBoxSearchQuery";
            this.textBoxSearchQuery.Size = new System.Drawing.Size(235, 20);
            this.textBoxSearchQuery.TabIndex = 19;
            // 
            // checkBoxSearchQuery
            // 
            this.checkBoxSearchQuery.AutoSize = true;
            this.checkBoxSearchQuery.Checked = true;
            this.checkBoxSearchQuery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchQuery.Location = new System.Drawing.Point(14, 14);
            this.checkBoxSearchQuery.Name = "checkBoxSearchQuery";
            this.checkBoxSearchQuery.Size = new System.Drawing.Size(92, 17);
            this.checkBoxSearchQuery.TabIndex = 18;
            this.checkBoxSearchQuery.Text = "Search query:";
            this.checkBoxSearchQuery.UseVisualStyleBackColor = true;
            this.checkBoxSearchQuery.CheckedChanged += new System.EventHandler(this.checkBoxSearchQuery_CheckedChanged);
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Enabled = false;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(147, 57);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerEndDate.TabIndex = 13;
            // 
            // tabPageFilter
            // 
            this.tabPageFilter.Controls.Add(this.groupBoxRecurrenceFilter);
            this.tabPageFilter.Controls.Add(this.checkBoxUseModalFilter);
            this.tabPageFilter.Controls.Add(this.labelDurationFilterMinutes);
            this.tabPageFilter.Controls.Add(this.numericUpDownDurationFilter);
            this.tabPageFilter.Controls.Add(this.checkBoxDurationFilter);
            this.tabPageFilter.Controls.Add(this.radioButtonOccurInRange);
            this.tabPageFilter.Controls.Add(this.radioButtonEndInRange);
            this.tabPageFilter.Controls.Add(this.radioButtonStartInRange);
            this.tabPageFilter.Controls.Add(this.dateTimePickerEndTimeWindow);
            this.tabPageFilter.Controls.Add(this.labelTo);
            this.tabPageFilter.Controls.Add(this.checkBoxTimeRangeFilter);
            this.tabPageFilter.Controls.Add(this.dateTimePickerStartTimeWindow);
            this.tabPageFilter.Controls.Add(this.buttonResetFilters);
            this.tabPageFilter.Controls.Add(this.textBoxTitleFilter);
            this.tabPageFilter.Controls.Add(this.checkBoxAllDayFilter);
            this.tabPageFilter.Controls.Add(this.buttonApplyFilter);
            this.tabPageFilter.Controls.Add(this.checkBoxCaseSensitive);
            this.tabPageFilter.Controls.Add(this.label4);
            this.tabPageFilter.Controls.Add(this.textBoxLocationFilter);
            this.tabPageFilter.Controls.Add(this.label5);
            this.tabPageFilter.Controls.Add(this.label6);
            this.tabPageFilter.Controls.Add(this.textBoxDescriptionFilter);
            this.tabPageFilter.Location = new System.Drawing.Point(4, 22);
            this.tabPageFilter.Name = "tabPageFilter";
            this.tabPageFilter.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageFilter.Size = new System.Drawing.Size(561, 461);
            this.tabPageFilter.TabIndex = 1;
            this.tabPageFilter.Text = "Filter";
            this.tabPageFilter.UseVisualStyleBackColor = true;
            // 
            // groupBoxRecurrenceFilter
            // 
            this.groupBoxRecurrenceFilter.Controls.Add(this.radioButtonFilterNonRecurring);
            this.groupBoxRecurrenceFilter.Controls.Add(this.radioButtonFilterRecurring);
            this.groupBoxRecurrenceFilter.Controls.Add(this.radioButtonFilterAnyRecurrence);
            this.groupBoxRecurrenceFilter.Location = new System.Drawing.Point(11, 217);
            this.groupBoxRecurrenceFilter.Name = "groupBoxRecurrenceFilter";
            this.groupBoxRecurrenceFilter.Size = new System.Drawing.Size(294, 45);
            this.groupBoxRecurrenceFilter.TabIndex = 25;
            this.groupBoxRecurrenceFilter.TabStop = false;
            this.groupBoxRecurrenceFilter.Text = "Recurrence";
            // 
            // radioButtonFilterNonRecurring
            // 
            this.radioButtonFilterNonRecurring.AutoSize = true;
            this.radioButtonFilterNonRecurring.Location = new System.Drawing.Point(167, 19);
            this.radioButtonFilterNonRecurring.Name = "radioButtonFilterNonRecurring";
            this.radioButtonFilterNonRecurring.Size = new System.Drawing.Size(124, 17);
            this.radioButtonFilterNonRecurring.TabIndex = 2;
            this.radioButtonFilterNonRecurring.Text = "Non-recurring events";
            this.radioButtonFilterNonRecurring.UseVisualStyleBackColor = true;
            // 
            // radioButtonFilterRecurring
            // 
            this.radioButtonFilterRecurring.AutoSize = true;
            this.radioButtonFilterRecurring.Location = new System.Drawing.Point(55, 19);
            this.radioButtonFilterRecurring.Name = "radioButtonFilterRecurring";
            this.radioButtonFilterRecurring.Size = new System.Drawing.Size(106, 17);
            this.radioButtonFilterRecurring.TabIndex = 1;
            this.radioButtonFilterRecurring.Text = "Recurring events";
            this.radioButtonFilterRecurring.UseVisualStyleBackColor = true;
            // 
            // radioButtonFilterAnyRecurrence
            // 
            this.radioButtonFilterAnyRecurrence.AutoSize = true;
            this.radioButtonFilterAnyRecurrence.Checked = true;
            this.radioButtonFilterAnyRecurrence.Location = new System.Drawing.Point(6, 19);
            this.radioButtonFilterAnyRecurrence.Name = "radioButtonFilterAnyRecurrence";
            this.radioButtonFilterAnyRecurrence.Size = new System.Drawing.Size(43, 17);
            this.radioButtonFilterAnyRecurrence.TabIndex = 0;
            this.radioButtonFilterAnyRecurrence.TabStop = true;
            this.radioButtonFilterAnyRecurrence.Text = "Any";
            this.radioButtonFilterAnyRecurrence.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseModalFilter
            // 
            this.checkBoxUseModalFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxUseModalFilter.AutoSize = true;
            this.checkBoxUseModalFilter.Location = new System.Drawing.Point(3, 438);
            this.checkBoxUseModalFilter.Name = "checkBoxUseModalFilter";
            this.checkBoxUseModalFilter.Size = new System.Drawing.Size(161, 17);
            this.checkBoxUseModalFilter.TabIndex = 24;
            this.checkBoxUseModalFilter.Text = "Remember last used settings";
            this.checkBoxUseModalFilter.UseVisualStyleBackColor = true;
            // 
            // labelDurationFilterMinutes
            // 
            this.labelDurationFilterMinutes.AutoSize = true;
            this.labelDurationFilterMinutes.Location = new System.Drawing.Point(133, 193);
            this.labelDurationFilterMinutes.Name = "labelDurationFilterMinutes";
            this.labelDurationFilterMinutes.Size = new System.Drawing.Size(43, 13);
            this.labelDurationFilterMinutes.TabIndex = 19;
            this.labelDurationFilterMinutes.Text = "minutes";
            // 
            // numericUpDownDurationFilter
            // 
            this.numericUpDownDurationFilter.Enabled = false;
            this.numericUpDownDurationFilter.Location = new System.Drawing.Point(79, 191);
            this.numericUpDownDurationFilter.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownDurationFilter.Name = "numericUpDownDurationFilter";
            this.numericUpDownDurationFilter.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownDurationFilter.TabIndex = 18;
            // 
            // checkBoxDurationFilter
            // 
            this.checkBoxDurationFilter.AutoSize = true;
            this.checkBoxDurationFilter.Location = new System.Drawing.Point(11, 192);
            this.checkBoxDurationFilter.Name = "checkBoxDurationFilter";
            this.checkBoxDurationFilter.Size = new System.Drawing.Size(69, 17);
            this.checkBoxDurationFilter.TabIndex = 17;
            this.checkBoxDurationFilter.Text = "Duration:";
            this.checkBoxDurationFilter.UseVisualStyleBackColor = true;
            this.checkBoxDurationFilter.CheckedChanged += new System.EventHandler(this.checkBoxDurationFilter_CheckedChanged);
            // 
            // radioButtonOccurInRange
            // 
            this.radioButtonOccurInRange.AutoSize = true;
            this.radioButtonOccurInRange.Enabled = false;
            this.radioButtonOccurInRange.Location = new System.Drawing.Point(276, 146);
            this.radioButtonOccurInRange.Name = "radioButtonOccurInRange";
            this.radioButtonOccurInRange.Size = new System.Drawing.Size(162, 17);
            this.radioButtonOccurInRange.TabIndex = 16;
            this.radioButtonOccurInRange.Text = "...occurs entirely within range";
            this.radioButtonOccurInRange.UseVisualStyleBackColor = true;
            this.radioButtonOccurInRange.Click += new System.EventHandler(this.radioButtonOccurInRange_Click);
            // 
            // radioButtonEndInRange
            // 
            this.radioButtonEndInRange.AutoSize = true;
            this.radioButtonEndInRange.Enabled = false;
            this.radioButtonEndInRange.Location = new System.Drawing.Point(153, 146);
            this.radioButtonEndInRange.Name = "radioButtonEndInRange";
            this.radioButtonEndInRange.Size = new System.Drawing.Size(117, 17);
            this.radioButtonEndInRange.TabIndex = 15;
            this.radioButtonEndInRange.Text = "...ends within range";
            this.radioButtonEndInRange.UseVisualStyleBackColor = true;
            this.radioButtonEndInRange.Click += new System.EventHandler(this.radioButtonEndInRange_Click);
            // 
            // radioButtonStartInRange
            // 
            this.radioButtonStartInRange.AutoSize = true;
            this.radioButtonStartInRange.Checked = true;
            this.radioButtonStartInRange.Enabled = false;
            this.radioButtonStartInRange.Location = new System.Drawing.Point(28, 146);
            this.radioButtonStartInRange.Name = "radioButtonStartInRange";
            this.radioButtonStartInRange.Size = new System.Drawing.Size(119, 17);
            this.radioButtonStartInRange.TabIndex = 14;
            this.radioButtonStartInRange.TabStop = true;
            this.radioButtonStartInRange.Text = "...starts within range";
            this.radioButtonStartInRange.UseVisualStyleBackColor = true;
            this.radioButtonStartInRange.Click += new System.EventHandler(this.radioButtonStartInRange_Click);
            // 
            // dateTimePickerEndTimeWindow
            // 
            this.dateTimePickerEndTimeWindow.CustomFormat = "HH:mm";
            this.dateTimePickerEndTimeWindow.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTimeWindow.Location = new System.Drawing.Point(205, 119);
            this.dateTimePickerEndTimeWindow.Name = "dateTimePickerEndTimeWindow";
            this.dateTimePickerEndTimeWindow.ShowUpDown = true;
            this.dateTimePickerEndTimeWindow.Size = new System.Drawing.Size(52, 20);
            this.dateTimePickerEndTimeWindow.TabIndex = 13;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(165, 123);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(34, 13);
            this.labelTo.TabIndex = 12;
            this.labelTo.Text = "...to...";
            // 
            // checkBoxTimeRangeFilter
            // 
            this.checkBoxTimeRangeFilter.AutoSize = true;
            this.checkBoxTimeRangeFilter.Location = new System.Drawing.Point(11, 122);
            this.checkBoxTimeRangeFilter.Name = "checkBoxTimeRangeFilter";
            this.checkBoxTimeRangeFilter.Size = new System.Drawing.Size(90, 17);
            this.checkBoxTimeRangeFilter.TabIndex = 11;
            this.checkBoxTimeRangeFilter.Text = "Time Range?";
            this.checkBoxTimeRangeFilter.UseVisualStyleBackColor = true;
            this.checkBoxTimeRangeFilter.CheckedChanged += new System.EventHandler(this.checkBoxTimeRange_CheckedChanged);
            // 
            // dateTimePickerStartTimeWindow
            // 
            this.dateTimePickerStartTimeWindow.CustomFormat = "HH:mm";
            this.dateTimePickerStartTimeWindow.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTimeWindow.Location = new System.Drawing.Point(107, 119);
            this.dateTimePickerStartTimeWindow.Name = "dateTimePickerStartTimeWindow";
            this.dateTimePickerStartTimeWindow.ShowUpDown = true;
            this.dateTimePickerStartTimeWindow.Size = new System.Drawing.Size(52, 20);
            this.dateTimePickerStartTimeWindow.TabIndex = 10;
            // 
            // tabPageEditor
            // 
            this.tabPageEditor.Controls.Add(this.buttonUndoEdit);
            this.tabPageEditor.Controls.Add(this.checkBoxUseModalEditor);
            this.tabPageEditor.Controls.Add(this.buttonApplyEditor);
            this.tabPageEditor.Controls.Add(this.buttonResetEditor);
            this.tabPageEditor.Location = new System.Drawing.Point(4, 22);
            this.tabPageEditor.Name = "tabPageEditor";
            this.tabPageEditor.Size = new System.Drawing.Size(561, 461);
            this.tabPageEditor.TabIndex = 2;
            this.tabPageEditor.Text = "Editor";
            this.tabPageEditor.UseVisualStyleBackColor = true;
            // 
            // buttonUndoEdit
            // 
            this.buttonUndoEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonUndoEdit.Enabled = false;
            this.buttonUndoEdit.Location = new System.Drawing.Point(295, 435);
            this.buttonUndoEdit.Name = "buttonUndoEdit";
            this.buttonUndoEdit.Size = new System.Drawing.Size(87, 23);
            this.buttonUndoEdit.TabIndex = 75;
            this.buttonUndoEdit.Text = "Undo Last Edit";
            this.buttonUndoEdit.UseVisualStyleBackColor = true;
            this.buttonUndoEdit.Click += new System.EventHandler(this.buttonUndoEdit_Click);
            // 
            // checkBoxUseModalEditor
            // 
            this.checkBoxUseModalEditor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxUseModalEditor.AutoSize = true;
            this.checkBoxUseModalEditor.Location = new System.Drawing.Point(3, 441);
            this.checkBoxUseModalEditor.Name = "checkBoxUseModalEditor";
            this.checkBoxUseModalEditor.Size = new System.Drawing.Size(161, 17);
            this.checkBoxUseModalEditor.TabIndex = 72;
            this.checkBoxUseModalEditor.Text = "Remember last used settings";
            this.checkBoxUseModalEditor.UseVisualStyleBackColor = true;
            // 
            // tabPageCreator
            // 
            this.tabPageCreator.Controls.Add(this.pictureBoxCreatorVariables);
            this.tabPageCreator.Controls.Add(this.labelCreatorTimezone);
            this.tabPageCreator.Controls.Add(this.comboBoxCreatorTimezone);
            this.tabPageCreator.Controls.Add(this.pictureBoxImportEventParameters);
            this.tabPageCreator.Controls.Add(this.buttonModelWeek);
            this.tabPageCreator.Controls.Add(this.labelModelWeek);
            this.tabPageCreator.Controls.Add(this.labelSingle);
            this.tabPageCreator.Controls.Add(this.linkLabelRuleHelp);
            this.tabPageCreator.Controls.Add(this.numericUpDownCreatorRuleQuantity);
            this.tabPageCreator.Controls.Add(this.labelCreatorQuantity);
            this.tabPageCreator.Controls.Add(this.buttonExecuteRule);
            this.tabPageCreator.Controls.Add(this.labelRule);
            this.tabPageCreator.Controls.Add(this.richTextBoxCreateRule);
            this.tabPageCreator.Controls.Add(this.buttonResetCreator);
            this.tabPageCreator.Controls.Add(this.checkBoxCreatorAllDay);
            this.tabPageCreator.Controls.Add(this.listBoxCreator);
            this.tabPageCreator.Controls.Add(this.numericUpDownCreatorDuration);
            this.tabPageCreator.Controls.Add(this.labelCreatorDuration);
            this.tabPageCreator.Controls.Add(this.buttonCreateAdd);
            this.tabPageCreator.Controls.Add(this.dateTimePickerCreateDate);
            this.tabPageCreator.Controls.Add(this.labelCreateDates);
            this.tabPageCreator.Controls.Add(this.buttonCreateEvents);
            this.tabPageCreator.Controls.Add(this.richTextBoxCreateDescription);
            this.tabPageCreator.Controls.Add(this.labelCreateDescription);
            this.tabPageCreator.Controls.Add(this.textBoxCreateLocation);
            this.tabPageCreator.Controls.Add(this.labelCreateLocation);
            this.tabPageCreator.Controls.Add(this.labelCreateTitle);
            this.tabPageCreator.Controls.Add(this.textBoxCreateTitle);
            this.tabPageCreator.Location = new System.Drawing.Point(4, 22);
            this.tabPageCreator.Name = "tabPageCreator";
            this.tabPageCreator.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageCreator.Size = new System.Drawing.Size(561, 461);
            this.tabPageCreator.TabIndex = 4;
            this.tabPageCreator.Text = "Creator";
            this.tabPageCreator.UseVisualStyleBackColor = true;
            // 
            // labelCreatorTimezone
            // 
            this.labelCreatorTimezone.AutoSize = true;
            this.labelCreatorTimezone.Location = new System.Drawing.Point(352, 63);
            this.labelCreatorTimezone.Name = "labelCreatorTimezone";
            this.labelCreatorTimezone.Size = new System.Drawing.Size(56, 13);
            this.labelCreatorTimezone.TabIndex = 27;
            this.labelCreatorTimezone.Text = "Timezone:";
            // 
            // comboBoxCreatorTimezone
            // 
            this.comboBoxCreatorTimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreatorTimezone.FormattingEnabled = true;
            this.comboBoxCreatorTimezone.Location = new System.Drawing.Point(414, 60);
            this.comboBoxCreatorTimezone.Name = "comboBoxCreatorTimezone";
            this.comboBoxCreatorTimezone.Size = new System.Drawing.Size(139, 21);
            this.comboBoxCreatorTimezone.TabIndex = 26;
            // 
            // buttonModelWeek
            // 
            this.buttonModelWeek.Location = new System.Drawing.Point(294, 221);
            this.buttonModelWeek.Name = "buttonModelWeek";
            this.buttonModelWeek.Size = new System.Drawing.Size(131, 23);
            this.buttonModelWeek.TabIndex = 24;
            this.buttonModelWeek.Text = "\"Model Week\" creator";
            this.buttonModelWeek.UseVisualStyleBackColor = true;
            this.buttonModelWeek.Click += new System.EventHandler(this.buttonModelWeek_Click);
            // 
            // labelModelWeek
            // 
            this.labelModelWeek.AutoSize = true;
            this.labelModelWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModelWeek.Location = new System.Drawing.Point(230, 205);
            this.labelModelWeek.Name = "labelModelWeek";
            this.labelModelWeek.Size = new System.Drawing.Size(81, 13);
            this.labelModelWeek.TabIndex = 23;
            this.labelModelWeek.Text = "\"Model Week\":";
            // 
            // labelSingle
            // 
            this.labelSingle.AutoSize = true;
            this.labelSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSingle.Location = new System.Drawing.Point(228, 141);
            this.labelSingle.Name = "labelSingle";
            this.labelSingle.Size = new System.Drawing.Size(39, 13);
            this.labelSingle.TabIndex = 22;
            this.labelSingle.Text = "Single:";
            // 
            // linkLabelRuleHelp
            // 
            this.linkLabelRuleHelp.AutoSize = true;
            this.linkLabelRuleHelp.Location = new System.Drawing.Point(540, 262);
            this.linkLabelRuleHelp.Name = "linkLabelRuleHelp";
            this.linkLabelRuleHelp.Size = new System.Drawing.Size(13, 13);
            this.linkLabelRuleHelp.TabIndex = 21;
            this.linkLabelRuleHelp.TabStop = true;
            this.linkLabelRuleHelp.Text = "?";
            this.linkLabelRuleHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRuleHelp_LinkClicked);
            // 
            // numericUpDownCreatorRuleQuantity
            // 
            this.numericUpDownCreatorRuleQuantity.Location = new System.Drawing.Point(288, 328);
            this.numericUpDownCreatorRuleQuantity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCreatorRuleQuantity.Name = "numericUpDownCreatorRuleQuantity";
            this.numericUpDownCreatorRuleQuantity.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownCreatorRuleQuantity.TabIndex = 20;
            this.numericUpDownCreatorRuleQuantity.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelCreatorQuantity
            // 
            this.labelCreatorQuantity.AutoSize = true;
            this.labelCreatorQuantity.Location = new System.Drawing.Point(233, 330);
            this.labelCreatorQuantity.Name = "labelCreatorQuantity";
            this.labelCreatorQuantity.Size = new System.Drawing.Size(49, 13);
            this.labelCreatorQuantity.TabIndex = 19;
            this.labelCreatorQuantity.Text = "Quantity:";
            // 
            // buttonExecuteRule
            // 
            this.buttonExecuteRule.Location = new System.Drawing.Point(462, 325);
            this.buttonExecuteRule.Name = "buttonExecuteRule";
            this.buttonExecuteRule.Size = new System.Drawing.Size(93, 23);
            this.buttonExecuteRule.TabIndex = 18;
            this.buttonExecuteRule.Text = "Execute Rule";
            this.buttonExecuteRule.UseVisualStyleBackColor = true;
            this.buttonExecuteRule.Click += new System.EventHandler(this.buttonExecuteRule_Click);
            // 
            // labelRule
            // 
            this.labelRule.AutoSize = true;
            this.labelRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRule.Location = new System.Drawing.Point(233, 262);
            this.labelRule.Name = "labelRule";
            this.labelRule.Size = new System.Drawing.Size(32, 13);
            this.labelRule.TabIndex = 17;
            this.labelRule.Text = "Rule:";
            // 
            // richTextBoxCreateRule
            // 
            this.richTextBoxCreateRule.Location = new System.Drawing.Point(233, 278);
            this.richTextBoxCreateRule.Name = "richTextBoxCreateRule";
            this.richTextBoxCreateRule.Size = new System.Drawing.Size(322, 46);
            this.richTextBoxCreateRule.TabIndex = 16;
            this.richTextBoxCreateRule.Text = "";
            // 
            // buttonResetCreator
            // 
            this.buttonResetCreator.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonResetCreator.Location = new System.Drawing.Point(384, 432);
            this.buttonResetCreator.Name = "buttonResetCreator";
            this.buttonResetCreator.Size = new System.Drawing.Size(75, 23);
            this.buttonResetCreator.TabIndex = 15;
            this.buttonResetCreator.Text = "Reset Fields";
            this.buttonResetCreator.UseVisualStyleBackColor = true;
            this.buttonResetCreator.Click += new System.EventHandler(this.buttonResetCreator_Click);
            // 
            // checkBoxCreatorAllDay
            // 
            this.checkBoxCreatorAllDay.AutoSize = true;
            this.checkBoxCreatorAllDay.Location = new System.Drawing.Point(467, 37);
            this.checkBoxCreatorAllDay.Name = "checkBoxCreatorAllDay";
            this.checkBoxCreatorAllDay.Size = new System.Drawing.Size(59, 17);
            this.checkBoxCreatorAllDay.TabIndex = 14;
            this.checkBoxCreatorAllDay.Text = "All Day";
            this.checkBoxCreatorAllDay.UseVisualStyleBackColor = true;
            this.checkBoxCreatorAllDay.CheckStateChanged += new System.EventHandler(this.checkBoxCreatorAllDay_CheckStateChanged);
            // 
            // listBoxCreator
            // 
            this.listBoxCreator.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.listBoxCreator.FormattingEnabled = true;
            this.listBoxCreator.Location = new System.Drawing.Point(17, 141);
            this.listBoxCreator.Name = "listBoxCreator";
            this.listBoxCreator.Size = new System.Drawing.Size(205, 277);
            this.listBoxCreator.TabIndex = 13;
            this.listBoxCreator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxCreator_MouseDown);
            // 
            // numericUpDownCreatorDuration
            // 
            this.numericUpDownCreatorDuration.Location = new System.Drawing.Point(493, 11);
            this.numericUpDownCreatorDuration.Maximum = new decimal(new int[] { 10080, 0, 0, 0 });
            this.numericUpDownCreatorDuration.Name = "numericUpDownCreatorDuration";
            this.numericUpDownCreatorDuration.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownCreatorDuration.TabIndex = 12;
            this.numericUpDownCreatorDuration.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // labelCreatorDuration
            // 
            this.labelCreatorDuration.AutoSize = true;
            this.labelCreatorDuration.Location = new System.Drawing.Point(410, 15);
            this.labelCreatorDuration.Name = "labelCreatorDuration";
            this.labelCreatorDuration.Size = new System.Drawing.Size(75, 13);
            this.labelCreatorDuration.TabIndex = 11;
            this.labelCreatorDuration.Text = "Duration (min):";
            // 
            // buttonCreateAdd
            // 
            this.buttonCreateAdd.Location = new System.Drawing.Point(451, 158);
            this.buttonCreateAdd.Name = "buttonCreateAdd";
            this.buttonCreateAdd.Size = new System.Drawing.Size(37, 23);
            this.buttonCreateAdd.TabIndex = 10;
            this.buttonCreateAdd.Text = "Add";
            this.buttonCreateAdd.UseVisualStyleBackColor = true;
            this.buttonCreateAdd.Click += new System.EventHandler(this.buttonCreateAdd_Click);
            // 
            // dateTimePickerCreateDate
            // 
            this.dateTimePickerCreateDate.CustomFormat = "M/d/yyyy h:mm tt";
            this.dateTimePickerCreateDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerCreateDate.Location = new System.Drawing.Point(253, 160);
            this.dateTimePickerCreateDate.Name = "dateTimePickerCreateDate";
            this.dateTimePickerCreateDate.Size = new System.Drawing.Size(192, 20);
            this.dateTimePickerCreateDate.TabIndex = 9;
            this.dateTimePickerCreateDate.Value = new System.DateTime(2017, 6, 16, 18, 15, 35, 0);
            // 
            // labelCreateDates
            // 
            this.labelCreateDates.AutoSize = true;
            this.labelCreateDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreateDates.Location = new System.Drawing.Point(21, 125);
            this.labelCreateDates.Name = "labelCreateDates";
            this.labelCreateDates.Size = new System.Drawing.Size(38, 13);
            this.labelCreateDates.TabIndex = 8;
            this.labelCreateDates.Text = "Dates:";
            // 
            // buttonCreateEvents
            // 
            this.buttonCreateEvents.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCreateEvents.Location = new System.Drawing.Point(465, 432);
            this.buttonCreateEvents.Name = "buttonCreateEvents";
            this.buttonCreateEvents.Size = new System.Drawing.Size(93, 23);
            this.buttonCreateEvents.TabIndex = 7;
            this.buttonCreateEvents.Text = "Create Events";
            this.buttonCreateEvents.UseVisualStyleBackColor = true;
            this.buttonCreateEvents.Click += new System.EventHandler(this.buttonCreateEvents_Click);
            // 
            // richTextBoxCreateDescription
            // 
            this.richTextBoxCreateDescription.Location = new System.Drawing.Point(83, 57);
            this.richTextBoxCreateDescription.Name = "richTextBoxCreateDescription";
            this.richTextBoxCreateDescription.Size = new System.Drawing.Size(205, 63);
            this.richTextBoxCreateDescription.TabIndex = 5;
            this.richTextBoxCreateDescription.Text = "";
            // 
            // labelCreateDescription
            // 
            this.labelCreateDescription.AutoSize = true;
            this.labelCreateDescription.Location = new System.Drawing.Point(14, 60);
            this.labelCreateDescription.Name = "labelCreateDescription";
            this.labelCreateDescription.Size = new System.Drawing.Size(63, 13);
            this.labelCreateDescription.TabIndex = 4;
            this.labelCreateDescription.Text = "Description:";
            // 
            // textBoxCreateLocation
            // 
            this.textBoxCreateLocation.Location = new System.Drawing.Point(83, 34);
            this.textBoxCreateLocation.Name = "textBoxCreateLocation";
            this.textBoxCreateLocation.Size = new System.Drawing.Size(205, 20);
            this.textBoxCreateLocation.TabIndex = 3;
            // 
            // labelCreateLocation
            // 
            this.labelCreateLocation.AutoSize = true;
            this.labelCreateLocation.Location = new System.Drawing.Point(14, 37);
            this.labelCreateLocation.Name = "labelCreateLocation";
            this.labelCreateLocation.Size = new System.Drawing.Size(51, 13);
            this.labelCreateLocation.TabIndex = 2;
            this.labelCreateLocation.Text = "Location:";
            // 
            // labelCreateTitle
            // 
            this.labelCreateTitle.AutoSize = true;
            this.labelCreateTitle.Location = new System.Drawing.Point(14, 13);
            this.labelCreateTitle.Name = "labelCreateTitle";
            this.labelCreateTitle.Size = new System.Drawing.Size(30, 13);
            this.labelCreateTitle.TabIndex = 1;
            this.labelCreateTitle.Text = "Title:";
            // 
            // textBoxCreateTitle
            // 
            this.textBoxCreateTitle.Location = new System.Drawing.Point(83, 10);
            this.textBoxCreateTitle.Name = "textBoxCreateTitle";
            this.textBoxCreateTitle.Size = new System.Drawing.Size(205, 20);
            this.textBoxCreateTitle.TabIndex = 0;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.richTextBoxLog);
            this.tabPageLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Size = new System.Drawing.Size(561, 461);
            this.tabPageLog.TabIndex = 3;
            this.tabPageLog.Text = "Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // labelSelectedNumber
            // 
            this.labelSelectedNumber.AutoSize = true;
            this.labelSelectedNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedNumber.Location = new System.Drawing.Point(23, 61);
            this.labelSelectedNumber.Name = "labelSelectedNumber";
            this.labelSelectedNumber.Size = new System.Drawing.Size(35, 13);
            this.labelSelectedNumber.TabIndex = 19;
            this.labelSelectedNumber.Text = "label3";
            // 
            // labelReadOnlyWarning
            // 
            this.labelReadOnlyWarning.AutoSize = true;
            this.labelReadOnlyWarning.ForeColor = System.Drawing.Color.Red;
            this.labelReadOnlyWarning.Location = new System.Drawing.Point(381, 9);
            this.labelReadOnlyWarning.Name = "labelReadOnlyWarning";
            this.labelReadOnlyWarning.Size = new System.Drawing.Size(198, 26);
            this.labelReadOnlyWarning.TabIndex = 23;
            this.labelReadOnlyWarning.Text = "You have selected a read-only calendar.\r\nOnly limited functionality is available\r\n";
            this.labelReadOnlyWarning.Visible = false;
            // 
            // pictureBoxSortEvents
            // 
            this.pictureBoxSortEvents.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.sort;
            this.pictureBoxSortEvents.Location = new System.Drawing.Point(209, 52);
            this.pictureBoxSortEvents.Name = "pictureBoxSortEvents";
            this.pictureBoxSortEvents.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxSortEvents.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSortEvents.TabIndex = 21;
            this.pictureBoxSortEvents.TabStop = false;
            this.pictureBoxSortEvents.Click += new System.EventHandler(this.pictureBoxSortEvents_Click);
            // 
            // pictureBoxFeedback
            // 
            this.pictureBoxFeedback.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.Bug;
            this.pictureBoxFeedback.Location = new System.Drawing.Point(130, 3);
            this.pictureBoxFeedback.Name = "pictureBoxFeedback";
            this.pictureBoxFeedback.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxFeedback.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxFeedback.TabIndex = 20;
            this.pictureBoxFeedback.TabStop = false;
            this.pictureBoxFeedback.Click += new System.EventHandler(this.pictureBoxFeedback_Click);
            // 
            // pictureBoxHelp
            // 
            this.pictureBoxHelp.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.help;
            this.pictureBoxHelp.Location = new System.Drawing.Point(161, 3);
            this.pictureBoxHelp.Name = "pictureBoxHelp";
            this.pictureBoxHelp.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxHelp.TabIndex = 18;
            this.pictureBoxHelp.TabStop = false;
            this.pictureBoxHelp.Click += new System.EventHandler(this.pictureBoxHelp_Click);
            // 
            // pictureBoxShowDonation
            // 
            this.pictureBoxShowDonation.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.donate;
            this.pictureBoxShowDonation.Location = new System.Drawing.Point(37, 3);
            this.pictureBoxShowDonation.Name = "pictureBoxShowDonation";
            this.pictureBoxShowDonation.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxShowDonation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxShowDonation.TabIndex = 17;
            this.pictureBoxShowDonation.TabStop = false;
            this.pictureBoxShowDonation.Click += new System.EventHandler(this.pictureBoxShowDonation_Click);
            // 
            // pictureBoxExportLog
            // 
            this.pictureBoxExportLog.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.export_log;
            this.pictureBoxExportLog.Location = new System.Drawing.Point(99, 3);
            this.pictureBoxExportLog.Name = "pictureBoxExportLog";
            this.pictureBoxExportLog.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxExportLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxExportLog.TabIndex = 16;
            this.pictureBoxExportLog.TabStop = false;
            this.pictureBoxExportLog.Click += new System.EventHandler(this.pictureBoxExportLog_Click);
            // 
            // pictureBoxOpenCalendar
            // 
            this.pictureBoxOpenCalendar.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.calendar;
            this.pictureBoxOpenCalendar.Location = new System.Drawing.Point(6, 3);
            this.pictureBoxOpenCalendar.Name = "pictureBoxOpenCalendar";
            this.pictureBoxOpenCalendar.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxOpenCalendar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxOpenCalendar.TabIndex = 15;
            this.pictureBoxOpenCalendar.TabStop = false;
            this.pictureBoxOpenCalendar.Click += new System.EventHandler(this.pictureBoxOpenCalendar_Click);
            // 
            // pictureBoxSettings
            // 
            this.pictureBoxSettings.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.settings;
            this.pictureBoxSettings.Location = new System.Drawing.Point(192, 3);
            this.pictureBoxSettings.Name = "pictureBoxSettings";
            this.pictureBoxSettings.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSettings.TabIndex = 14;
            this.pictureBoxSettings.TabStop = false;
            this.pictureBoxSettings.Click += new System.EventHandler(this.pictureBoxSettings_Click);
            // 
            // pictureBoxSelectAll
            // 
            this.pictureBoxSelectAll.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.select_all;
            this.pictureBoxSelectAll.Location = new System.Drawing.Point(183, 52);
            this.pictureBoxSelectAll.Name = "pictureBoxSelectAll";
            this.pictureBoxSelectAll.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxSelectAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSelectAll.TabIndex = 3;
            this.pictureBoxSelectAll.TabStop = false;
            this.pictureBoxSelectAll.Click += new System.EventHandler(this.pictureBoxSelectAll_Click);
            // 
            // pictureBoxDeselect
            // 
            this.pictureBoxDeselect.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.deselect;
            this.pictureBoxDeselect.Location = new System.Drawing.Point(157, 52);
            this.pictureBoxDeselect.Name = "pictureBoxDeselect";
            this.pictureBoxDeselect.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxDeselect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDeselect.TabIndex = 2;
            this.pictureBoxDeselect.TabStop = false;
            this.pictureBoxDeselect.Click += new System.EventHandler(this.pictureBoxDeselect_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 528);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(832, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 24;
            this.statusStrip.Text = "statusStrip1";
            this.statusStrip.Resize += new System.EventHandler(this.StatusStrip_Resize);
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.AutoSize = false;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(785, 16);
            // 
            // flowLayoutPanelToolbar
            // 
            this.flowLayoutPanelToolbar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxSettings);
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxHelp);
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxFeedback);
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxExportLog);
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxExportEvents);
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxShowDonation);
            this.flowLayoutPanelToolbar.Controls.Add(this.pictureBoxOpenCalendar);
            this.flowLayoutPanelToolbar.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelToolbar.Location = new System.Drawing.Point(611, 1);
            this.flowLayoutPanelToolbar.Name = "flowLayoutPanelToolbar";
            this.flowLayoutPanelToolbar.Size = new System.Drawing.Size(220, 32);
            this.flowLayoutPanelToolbar.TabIndex = 25;
            // 
            // pictureBoxExportEvents
            // 
            this.pictureBoxExportEvents.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.export_events;
            this.pictureBoxExportEvents.Location = new System.Drawing.Point(68, 3);
            this.pictureBoxExportEvents.Name = "pictureBoxExportEvents";
            this.pictureBoxExportEvents.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxExportEvents.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxExportEvents.TabIndex = 21;
            this.pictureBoxExportEvents.TabStop = false;
            this.pictureBoxExportEvents.Click += new System.EventHandler(this.pictureBoxExportEvents_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 550);
            this.Controls.Add(this.flowLayoutPanelToolbar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.labelReadOnlyWarning);
            this.Controls.Add(this.pictureBoxFilteredVisbility);
            this.Controls.Add(this.pictureBoxSortEvents);
            this.Controls.Add(this.labelSelectedNumber);
            this.Controls.Add(this.pictureBoxSelectAll);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pictureBoxDeselect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkedListBoxEvents);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxCalendarSelector);
            this.Controls.Add(this.buttonGetCalendars);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Main";
            this.Text = "Bulk Edit Calendar Events";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilteredVisbility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCreatorVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImportEventParameters)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageSearch.ResumeLayout(false);
            this.tabPageSearch.PerformLayout();
            this.tabPageFilter.ResumeLayout(false);
            this.tabPageFilter.PerformLayout();
            this.groupBoxRecurrenceFilter.ResumeLayout(false);
            this.groupBoxRecurrenceFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationFilter)).EndInit();
            this.tabPageEditor.ResumeLayout(false);
            this.tabPageEditor.PerformLayout();
            this.tabPageCreator.ResumeLayout(false);
            this.tabPageCreator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCreatorRuleQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCreatorDuration)).EndInit();
            this.tabPageLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSortEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeedback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShowDonation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeselect)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.flowLayoutPanelToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExportEvents)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonGetCalendars;
        private System.Windows.Forms.Button buttonGetEvents;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox checkedListBoxEvents;
        private System.Windows.Forms.PictureBox pictureBoxSelectAll;
        private System.Windows.Forms.PictureBox pictureBoxDeselect;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonApplyFilter;
        private System.Windows.Forms.Button buttonResetFilters;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonResetEditor;
        private System.Windows.Forms.Button buttonApplyEditor;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSearch;
        private System.Windows.Forms.TabPage tabPageEditor;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.PictureBox pictureBoxSettings;
        private System.Windows.Forms.PictureBox pictureBoxOpenCalendar;
        private System.Windows.Forms.PictureBox pictureBoxExportLog;
        private System.Windows.Forms.PictureBox pictureBoxShowDonation;
        private System.Windows.Forms.PictureBox pictureBoxHelp;
        private System.Windows.Forms.Label labelSelectedNumber;
        private System.Windows.Forms.TabPage tabPageCreator;
        private System.Windows.Forms.Button buttonCreateEvents;
        private System.Windows.Forms.Button buttonResetCreator;
        private System.Windows.Forms.PictureBox pictureBoxFeedback;
        private System.Windows.Forms.PictureBox pictureBoxSortEvents;
        private System.Windows.Forms.PictureBox pictureBoxFilteredVisbility;
        private System.Windows.Forms.Label labelReadOnlyWarning;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.Button buttonUndoEdit;
        public System.Windows.Forms.Button buttonCreateAdd;
        public System.Windows.Forms.DateTimePicker dateTimePickerCreateDate;
        public System.Windows.Forms.Label labelCreateDates;
        public System.Windows.Forms.RichTextBox richTextBoxCreateDescription;
        public System.Windows.Forms.Label labelCreateDescription;
        public System.Windows.Forms.TextBox textBoxCreateLocation;
        public System.Windows.Forms.Label labelCreateLocation;
        public System.Windows.Forms.Label labelCreateTitle;
        public System.Windows.Forms.TextBox textBoxCreateTitle;
        public System.Windows.Forms.NumericUpDown numericUpDownCreatorDuration;
        public System.Windows.Forms.Label labelCreatorDuration;
        public System.Windows.Forms.ListBox listBoxCreator;
        public System.Windows.Forms.CheckBox checkBoxCreatorAllDay;
        public System.Windows.Forms.Button buttonExecuteRule;
        public System.Windows.Forms.Label labelRule;
        public System.Windows.Forms.RichTextBox richTextBoxCreateRule;
        public System.Windows.Forms.NumericUpDown numericUpDownCreatorRuleQuantity;
        public System.Windows.Forms.Label labelCreatorQuantity;
        public System.Windows.Forms.LinkLabel linkLabelRuleHelp;
        public System.Windows.Forms.Button buttonModelWeek;
        public System.Windows.Forms.Label labelModelWeek;
        public System.Windows.Forms.Label labelSingle;
        public System.Windows.Forms.PictureBox pictureBoxImportEventParameters;
        public System.Windows.Forms.Label labelCreatorTimezone;
        public System.Windows.Forms.ComboBox comboBoxCreatorTimezone;
        public System.Windows.Forms.PictureBox pictureBoxCreatorVariables;
        public System.Windows.Forms.ComboBox comboBoxCalendarSelector;
        public System.Windows.Forms.CheckBox checkBoxUseModalEditor;
        public System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        public System.Windows.Forms.NumericUpDown numericUpDownEventQuantity;
        public System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        public System.Windows.Forms.CheckBox checkBoxSearchEndDate;
        public System.Windows.Forms.CheckBox checkBoxSearchMaxResults;
        public System.Windows.Forms.CheckBox checkBoxSearchStartDate;
        public System.Windows.Forms.TextBox textBoxSearchQuery;
        public System.Windows.Forms.CheckBox checkBoxSearchQuery;
        public System.Windows.Forms.CheckBox checkBoxUseModalSearch;
        public SplitButton splitButtonSearchStart;
        public SplitButton splitButtonSearchEnd;
        public System.Windows.Forms.TextBox textBoxLocationFilter;
        public System.Windows.Forms.TextBox textBoxDescriptionFilter;
        public System.Windows.Forms.TextBox textBoxTitleFilter;
        public System.Windows.Forms.CheckBox checkBoxCaseSensitive;
        public System.Windows.Forms.CheckBox checkBoxAllDayFilter;
        public System.Windows.Forms.TabPage tabPageFilter;
        public System.Windows.Forms.DateTimePicker dateTimePickerStartTimeWindow;
        public System.Windows.Forms.DateTimePicker dateTimePickerEndTimeWindow;
        public System.Windows.Forms.Label labelTo;
        public System.Windows.Forms.CheckBox checkBoxTimeRangeFilter;
        public System.Windows.Forms.RadioButton radioButtonOccurInRange;
        public System.Windows.Forms.RadioButton radioButtonEndInRange;
        public System.Windows.Forms.RadioButton radioButtonStartInRange;
        public System.Windows.Forms.Label labelDurationFilterMinutes;
        public System.Windows.Forms.NumericUpDown numericUpDownDurationFilter;
        public System.Windows.Forms.CheckBox checkBoxDurationFilter;
        public System.Windows.Forms.CheckBox checkBoxUseModalFilter;
        private System.Windows.Forms.GroupBox groupBoxRecurrenceFilter;
        public System.Windows.Forms.RadioButton radioButtonFilterNonRecurring;
        public System.Windows.Forms.RadioButton radioButtonFilterRecurring;
        public System.Windows.Forms.RadioButton radioButtonFilterAnyRecurrence;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelToolbar;
        private System.Windows.Forms.PictureBox pictureBoxExportEvents;
    }
}
