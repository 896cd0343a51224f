/*
 * Lets the user view and change the program's shared settings. The constructor copies each value
 * from Settings.Instance into its control. Save first compares the controls with the stored values
 * and sends an analytics event for each one that differs. It then writes every control back,
 * updates the API helper's backoff limit, persists with SaveSettings and closes. The tooltip list
 * is edited in place, and hovering the calendar icon previews it on a sample event, while
 * disconnecting the account wipes the credentials folder and restarts the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Google;
using System.IO;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Base;

using static Base.Settings;
using static Base.Logger;

namespace Bulk_Edit_Calendar_Events
{
    /// <summary>
    /// Controls and Settings.Instance meet only in the constructor, buttonSave_Click and
    /// DoAnalytics. A new setting therefore needs a control plus lines in all three places.
    /// </summary>
    public class SettingsWindow : Form
    {
        private Button buttonSave;
        private Button buttonCancel;
        private Button buttonCheckUpdate;
        private ListBox listBoxEventTooltip;
        private Label labelSetToolTip;
        private PictureBox pictureBoxAddTooltipItem;
        private Label labelToolTipTest;
        private PictureBox pictureBox1;
        private ToolTip toolTip1;
        private Button buttonContactDeveloper;
        private PictureBox pictureBoxRemoveToolTipItem;
        private Button buttonSubmitReport;
        private LinkLabel linkLabelTrelloBoard;
        private CheckBox checkBoxClearEditor;
        private Button buttonDisconnectAccount;
        private CheckBox checkBoxShowCreatorTab;
        private CheckBox checkBoxContinuouslyLog;
        private CheckBox checkBoxSendNotifications;
        private CheckBox checkBoxEditRecurring;
        private LinkLabel linkLabelWebsite;
        private ComboBox comboBoxDefaultTimeZone;
        private Label labelTimeZoneSource;
        private Label labelMinCalendarAccess;
        private ComboBox comboBoxMinCalendarAccess;
        private CheckBox checkBoxBusinessDays;
        private CheckBox checkBoxUseRegex;
        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TabPage tabPageEditor;
        private CheckBox checkBoxTriggerDefaultButtonWithEnter;
        private NumericUpDown numericUpDownMaxRetries;
        private Label labelMaxRetries;
        private CheckBox checkBoxAdjustRecurrenceEnd;
        /// <summary>
        /// Owns toolTip1 through the Container built in InitializeComponent, so Dispose releases it
        /// with the form.
        /// </summary>
        private IContainer components = null;

        public SettingsWindow()
        {
            // Must run first, because every line below reads or writes a control it creates.
            InitializeComponent();

            // Items keep the saved order, which is the order the preview and Save both use.
            foreach (string x in Instance.ToolTipVariables) listBoxEventTooltip.Items.Add(x);

            checkBoxSendNotifications.Checked = Instance.SendNotifications;
            checkBoxClearEditor.Checked = Instance.ClearEditorAfterEditing;
            checkBoxShowCreatorTab.Checked = Instance.ShowCreatorTab;
            checkBoxContinuouslyLog.Checked = Instance.ContinuouslyLog;
            checkBoxEditRecurring.Checked = Instance.EditRecurringAsOneEvent;
            // The saved enums are shown by their combo text ("Computer" for Local). If that text is
            // not one of the combo items, nothing gets selected.
            comboBoxDefaultTimeZone.SelectedItem = Enums.GetEnumDisplay(Instance.DefaultTimeZoneSource);
            // The enum name must match one of the items Owner, Writer or Reader to be selected.
            // Any other role leaves the combo empty, and Save needs a selection to parse.
            comboBoxMinCalendarAccess.SelectedItem = Instance.MinCalendarAccess.ToString();
            checkBoxBusinessDays.Checked = Instance.MoveDaysByBusinessDays;
            checkBoxUseRegex.Checked = Instance.UseRegexAsPatternReplace;
            checkBoxTriggerDefaultButtonWithEnter.Checked = Instance.TriggerDefaultButtonWithEnter;
            // Value must lie between the control's Minimum and Maximum, which keep their defaults
            // of 0 and 100 since InitializeComponent sets neither. Outside that range the
            // assignment throws ArgumentOutOfRangeException.
            numericUpDownMaxRetries.Value = Instance.MaxRetries;
            checkBoxAdjustRecurrenceEnd.Checked = Instance.AdjustRecurrenceEndWithEventMove;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // DoAnalytics must run before any field of Instance is overwritten, because it finds
            // changes by comparing the controls with the still-stored values. After the
            // assignments below, every comparison would be equal and nothing would be reported.
            Log("Saving settings...", "SaveSettings", true);
            DoAnalytics();

            // Cast<string> holds because only strings are ever put in this list box. A new List is
            // built, so the stored setting doesn't share the control's collection.
            Instance.ToolTipVariables = listBoxEventTooltip.Items.Cast<string>().ToList();
            Instance.SendNotifications = checkBoxSendNotifications.Checked;
            Instance.ClearEditorAfterEditing = checkBoxClearEditor.Checked;
            Instance.ShowCreatorTab = checkBoxShowCreatorTab.Checked;
            Instance.ContinuouslyLog = checkBoxContinuouslyLog.Checked;
            Instance.EditRecurringAsOneEvent = checkBoxEditRecurring.Checked;
            // The combo items are TimeZoneSource names or display texts. A selection is required,
            // because a null SelectedItem throws here.
            Instance.DefaultTimeZoneSource = Enums.GetEnumValue<TimeZoneSource>(comboBoxDefaultTimeZone.SelectedItem);
            // Parses the combo text back by enum name, e.g. "Reader" gives
            // CalendarAccessRole.Reader.
            Instance.MinCalendarAccess = (CalendarAccessRole)Enum.Parse(typeof(CalendarAccessRole), comboBoxMinCalendarAccess.SelectedItem.ToString());
            Instance.MoveDaysByBusinessDays = checkBoxBusinessDays.Checked;
            Instance.UseRegexAsPatternReplace = checkBoxUseRegex.Checked;
            Instance.TriggerDefaultButtonWithEnter = checkBoxTriggerDefaultButtonWithEnter.Checked;
            // Value is a decimal, and with the control's default of zero decimal places it is
            // already whole, so the cast loses nothing.
            Instance.MaxRetries = (int)numericUpDownMaxRetries.Value;
            // This is derived from the retry count just stored, so it must come after MaxRetries
            // is set. For example, 5 retries gives 5000, the same factor as at startup.
            GCalAPIHelper.Instance.MaximumBackoffDuration = Instance.MaxRetries * 1000;
            Instance.AdjustRecurrenceEndWithEventMove = checkBoxAdjustRecurrenceEnd.Checked;
            // Persists only after every field is set, so the saved state is the complete new one.
            // Closing follows.
            SaveSettings();
            Close();
        }

        /// <summary>
        /// Compares the current settings on-screen to the currently saved versions,
        /// reporting them to the analytics server if they are different.
        /// </summary>
        private void DoAnalytics()
        {
            // Both lists are flattened to joined strings, so reordering counts as a change. For
            // example, "Title, Date" and "Date, Title" differ.
            string oldToolTip = string.Join(", ", Instance.ToolTipVariables);
            string newToolTip = string.Join(", ", listBoxEventTooltip.Items.Cast<string>());

            // The event carries the whole new list, not just the items that were added or removed.
            if (oldToolTip != newToolTip) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_Tooltip", value: newToolTip);

            if (Instance.SendNotifications != checkBoxSendNotifications.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_SendNotifications", value: checkBoxSendNotifications.Checked);
            if (Instance.ClearEditorAfterEditing != checkBoxClearEditor.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ClearEditor", value: checkBoxClearEditor.Checked);
            if (Instance.ShowCreatorTab != checkBoxShowCreatorTab.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ShowCreatorTab", value: checkBoxShowCreatorTab.Checked);
            if (Instance.ContinuouslyLog != checkBoxContinuouslyLog.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ContinuouslyLog", value: checkBoxContinuouslyLog.Checked);
            if (Instance.EditRecurringAsOneEvent != checkBoxEditRecurring.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_EditRecurringAsOne", value: checkBoxEditRecurring.Checked);

            // Parsed the same way as in buttonSave_Click, so both agree on the value being
            // compared.
            TimeZoneSource timeZoneSource = Enums.GetEnumValue<TimeZoneSource>(comboBoxDefaultTimeZone.SelectedItem);
            if (Instance.DefaultTimeZoneSource != timeZoneSource) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_TimeZoneSource", value: timeZoneSource);

            CalendarAccessRole calendarAccessRole = (CalendarAccessRole)Enum.Parse(typeof(CalendarAccessRole), comboBoxMinCalendarAccess.SelectedItem.ToString());
            if (Instance.MinCalendarAccess != calendarAccessRole) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_CalAccessRole", value: calendarAccessRole);

            if (Instance.MoveDaysByBusinessDays != checkBoxBusinessDays.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_MoveByBusinessDays", value: checkBoxBusinessDays.Checked);
            if (Instance.UseRegexAsPatternReplace != checkBoxUseRegex.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_UseRegex", value: checkBoxUseRegex.Checked);
            if (Instance.TriggerDefaultButtonWithEnter != checkBoxTriggerDefaultButtonWithEnter.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_TriggerWithEnter", value: checkBoxTriggerDefaultButtonWithEnter.Checked);
            // The int setting and the decimal control value are compared as doubles, so 5 and 5.0
            // count as equal.
            if (Instance.MaxRetries != (double)numericUpDownMaxRetries.Value) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_RetryMaxRetries", value: numericUpDownMaxRetries.Value);
            if (Instance.AdjustRecurrenceEndWithEventMove != checkBoxAdjustRecurrenceEnd.Checked) GoogleAnalytics.Event(TrackCategories.SETTING_CHANGED, "SettingChanged_AdjustRecurrenceEnd", value: checkBoxAdjustRecurrenceEnd.Checked);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back, since the controls were only copied from Instance and never
            // bound to it.
            Close();
        }

        private void listBoxEventTooltip_DragOver(object sender, DragEventArgs e)
        {
            // Without a non-None Effect the drop would be refused and DragDrop would not fire.
            e.Effect = DragDropEffects.Move;
        }

        private void listBoxEventTooltip_DragDrop(object sender, DragEventArgs e)
        {
            // Drop coordinates arrive in screen space and must be converted before hit-testing the
            // list.
            Point point = listBoxEventTooltip.PointToClient(new Point(e.X, e.Y));
            int index = listBoxEventTooltip.IndexFromPoint(point);
            // Dropping below the last item targets the last slot; with 3 items, index becomes 2.
            if (index < 0) index = listBoxEventTooltip.Items.Count - 1;
            object data = e.Data.GetData(typeof(string));
            // The item leaves its old slot before being inserted, so the index counts positions
            // without it. With A, B, C, dragging A onto C (index 2) gives B, C, A. The index is at
            // most the shortened count, so Insert stays in range.
            listBoxEventTooltip.Items.Remove(data);
            listBoxEventTooltip.Items.Insert(index, data);
        }

        private void listBoxEventTooltip_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on empty space below the items gives -1, and no menu is shown.
                int index = listBoxEventTooltip.IndexFromPoint(new Point(e.X, e.Y));
                if (index < 0) return;
                // Selecting the row shows which item the menu's Remove will act on.
                listBoxEventTooltip.SelectedIndex = index;
                ContextMenu context = new ContextMenu();
                MenuItem delete = new MenuItem { Text = "Remove" };
                // The handler captures index from this click, so it removes the right-clicked row
                // even if the selection changes before the menu is used.
                delete.Click += (s, args) =>
                {
                    listBoxEventTooltip.Items.RemoveAt(index);
                };
                context.MenuItems.Add(delete);
                context.Show(sender as ListBox, new Point(e.X, e.Y));
            }
            else
            {
                // A left press with nothing selected starts no drag. Otherwise the selected string
                // becomes the drag data that DragDrop reads back with GetData(typeof(string)).
                if (listBoxEventTooltip.SelectedItem == null) return;
                listBoxEventTooltip.DoDragDrop(listBoxEventTooltip.SelectedItem, DragDropEffects.Move);
            }
        }

        private void pictureBoxAddTooltipItem_Click(object sender, EventArgs e)
        {
            // Each of the five fields gets an entry only if it is not already listed, so this menu
            // never adds a duplicate. When all five are present, the menu is shown empty.
            ContextMenu context = new ContextMenu();
            if (!listBoxEventTooltip.Items.Contains("Title"))
            {
                MenuItem title = new MenuItem { Text = "Title" };
                title.Click += (s, args) =>
                {
                    listBoxEventTooltip.Items.Add("Title");
                };
                context.MenuItems.Add(title);
            }
            if (!listBoxEventTooltip.Items.Contains("Date"))
            {
                MenuItem date = new MenuItem { Text = "Date" };
                date.Click += (s, args) =>
                {
                    listBoxEventTooltip.Items.Add("Date");
                };
                context.MenuItems.Add(date);
            }
            if (!listBoxEventTooltip.Items.Contains("Description"))
            {
                MenuItem description = new MenuItem { Text = "Description" };
                description.Click += (s, args) =>
                {
                    listBoxEventTooltip.Items.Add("Description");
                };
                context.MenuItems.Add(description);
            }
            if (!listBoxEventTooltip.Items.Contains("Location"))
            {
                MenuItem location = new MenuItem { Text = "Location" };
                location.Click += (s, args) =>
                {
                    listBoxEventTooltip.Items.Add("Location");
                };
                context.MenuItems.Add(location);
            }
            if (!listBoxEventTooltip.Items.Contains("Id"))
            {
                MenuItem location = new MenuItem { Text = "Id" };
                location.Click += (s, args) =>
                {
                    listBoxEventTooltip.Items.Add("Id");
                };
                context.MenuItems.Add(location);
            }
            // The menu appears at a fixed offset of 20, 20 inside the clicked picture box.
            context.Show(sender as PictureBox, new Point(20, 20));
        }

        private void pictureBoxRemoveToolTipItem_Click(object sender, EventArgs e)
        {
            int index = listBoxEventTooltip.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, so nothing is removed.
            if (index < 0) return;
            listBoxEventTooltip.Items.RemoveAt(index);
        }

        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            // The sample fills every field the add menu offers, so any listed item has something
            // to show. Start takes the current time on each hover.
            Event testEvent = new Event
            {
                Summary = "Buy Groceries",
                Start = new EventDateTime { DateTime = DateTime.Now },
                Location = "Grocery Store",
                Description = "Buy groceries for this week",
                Id = "1234567890",
            };

            // Passes the unsaved list items in their current order, so the preview reflects edits
            // before Save.
            string tip = testEvent.GetToolTip(listBoxEventTooltip.Items.Cast<string>());

            // The tooltip is only replaced when the preview text differs from the one already set.
            if (toolTip1.GetToolTip(pictureBox1) == tip) return;

            toolTip1.SetToolTip(pictureBox1, tip);
        }

        private void buttonContactDeveloper_Click(object sender, EventArgs e)
        {
            // Opens a mail link through the shell's default handler.
            Process.Start("mailto:support@product.example");
        }

        private void buttonCheckUpdate_Click(object sender, EventArgs e)
        {
            LicensingServer.CheckForNewVersion();
        }

        private void buttonSubmitReport_Click(object sender, EventArgs e)
        {
            // Opens a report window preset to BugOrFeature.Bug with empty text arguments.
            // ShowDialog blocks until that window closes.
            SubmitReport window = new SubmitReport(BugOrFeature.Bug, "", "", null);
            window.ShowDialog();
        }

        private void linkLabelTrelloBoard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the board page in the default browser through the shell.
            Process.Start("https://trello.com/b/XXXXXXXX/development-board");
        }

        private void buttonDisconnectAccount_Click(object sender, EventArgs e)
        {
            // If the folder is already missing, there is nothing to disconnect and the click does
            // nothing.
            if (Directory.Exists(CommonBase.CredentialsDirectory))
            {
                // The folder is deleted recursively, taking every stored credential file with it.
                // The restart follows so the program starts again without them. The empty folder
                // is made again, because Program.Main hands a start with a missing folder over to
                // the new UI.
                Directory.Delete(CommonBase.CredentialsDirectory, true);
                Directory.CreateDirectory(CommonBase.CredentialsDirectory);
                // The message is shown before the restart, while this window is still open.
                CommonBase.DialogManager.Show("Account successfully disconnected. The program will now restart in order to put these changes into effect");
                Application.Restart();
                // Under mono, Restart closes the windows but leaves this process running.
                Environment.Exit(0);
            }
        }

        private void linkLabelWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.product.example");
        }

        /// <summary>
        /// Disposes the components container, which holds toolTip1, and then the form and its
        /// controls through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the event handlers. It must run before the
        /// constructor touches any control. The combo items fixed here decide which saved enum
        /// values can be shown and parsed back on Save.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsWindow));
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.buttonCheckUpdate = new Button();
            this.listBoxEventTooltip = new ListBox();
            this.labelSetToolTip = new Label();
            this.labelToolTipTest = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.buttonContactDeveloper = new Button();
            this.buttonSubmitReport = new Button();
            this.linkLabelTrelloBoard = new LinkLabel();
            this.checkBoxClearEditor = new CheckBox();
            this.buttonDisconnectAccount = new Button();
            this.checkBoxShowCreatorTab = new CheckBox();
            this.checkBoxContinuouslyLog = new CheckBox();
            this.checkBoxSendNotifications = new CheckBox();
            this.checkBoxEditRecurring = new CheckBox();
            this.pictureBoxRemoveToolTipItem = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBoxAddTooltipItem = new PictureBox();
            this.linkLabelWebsite = new LinkLabel();
            this.comboBoxDefaultTimeZone = new ComboBox();
            this.labelTimeZoneSource = new Label();
            this.labelMinCalendarAccess = new Label();
            this.comboBoxMinCalendarAccess = new ComboBox();
            this.checkBoxBusinessDays = new CheckBox();
            this.checkBoxUseRegex = new CheckBox();
            this.tabControl = new TabControl();
            this.tabPageGeneral = new TabPage();
            this.checkBoxTriggerDefaultButtonWithEnter = new CheckBox();
            this.tabPageEditor = new TabPage();
            this.numericUpDownMaxRetries = new NumericUpDown();
            this.labelMaxRetries = new Label();
            this.checkBoxAdjustRecurrenceEnd = new CheckBox();
            ((ISupportInitialize)this.pictureBoxRemoveToolTipItem).BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBoxAddTooltipItem).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageEditor.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownMaxRetries).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(339, 368);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(49, 23);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(284, 368);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(49, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonCheckUpdate
            // 
            this.buttonCheckUpdate.Location = new Point(6, 193);
            this.buttonCheckUpdate.Name = "buttonCheckUpdate";
            this.buttonCheckUpdate.Size = new Size(108, 23);
            this.buttonCheckUpdate.TabIndex = 2;
            this.buttonCheckUpdate.Text = "Check for Update";
            this.buttonCheckUpdate.UseVisualStyleBackColor = true;
            this.buttonCheckUpdate.Click += new EventHandler(this.buttonCheckUpdate_Click);
            // 
            // listBoxEventTooltip
            // 
            this.listBoxEventTooltip.AllowDrop = true;
            this.listBoxEventTooltip.FormattingEnabled = true;
            this.listBoxEventTooltip.Location = new Point(103, 6);
            this.listBoxEventTooltip.Name = "listBoxEventTooltip";
            this.listBoxEventTooltip.Size = new Size(242, 95);
            this.listBoxEventTooltip.TabIndex = 3;
            this.listBoxEventTooltip.DragDrop += new DragEventHandler(this.listBoxEventTooltip_DragDrop);
            this.listBoxEventTooltip.DragOver += new DragEventHandler(this.listBoxEventTooltip_DragOver);
            this.listBoxEventTooltip.MouseDown += new MouseEventHandler(this.listBoxEventTooltip_MouseDown);
            // 
            // labelSetToolTip
            // 
            this.labelSetToolTip.AutoSize = true;
            this.labelSetToolTip.Location = new Point(1, 7);
            this.labelSetToolTip.Name = "labelSetToolTip";
            this.labelSetToolTip.Size = new Size(96, 13);
            this.labelSetToolTip.TabIndex = 4;
            this.labelSetToolTip.Text = "Event tooltip items:";
            // 
            // labelToolTipTest
            // 
            this.labelToolTipTest.Location = new Point(4, 31);
            this.labelToolTipTest.Name = "labelToolTipTest";
            this.labelToolTipTest.Size = new Size(93, 43);
            this.labelToolTipTest.TabIndex = 6;
            this.labelToolTipTest.Text = "(you can test the tooltip by mousing over this icon:)";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 250;
            // 
            // buttonContactDeveloper
            // 
            this.buttonContactDeveloper.Location = new Point(6, 222);
            this.buttonContactDeveloper.Name = "buttonContactDeveloper";
            this.buttonContactDeveloper.Size = new Size(108, 23);
            this.buttonContactDeveloper.TabIndex = 8;
            this.buttonContactDeveloper.Text = "Contact Developer";
            this.buttonContactDeveloper.UseVisualStyleBackColor = true;
            this.buttonContactDeveloper.Click += new EventHandler(this.buttonContactDeveloper_Click);
            // 
            // buttonSubmitReport
            // 
            this.buttonSubmitReport.Location = new Point(6, 251);
            this.buttonSubmitReport.Name = "buttonSubmitReport";
            this.buttonSubmitReport.Size = new Size(150, 23);
            this.buttonSubmitReport.TabIndex = 10;
            this.buttonSubmitReport.Text = "Bug report/Feature request";
            this.buttonSubmitReport.UseVisualStyleBackColor = true;
            this.buttonSubmitReport.Click += new EventHandler(this.buttonSubmitReport_Click);
            // 
            // linkLabelTrelloBoard
            // 
            this.linkLabelTrelloBoard.AutoSize = true;
            this.linkLabelTrelloBoard.Location = new Point(12, 375);
            this.linkLabelTrelloBoard.Name = "linkLabelTrelloBoard";
            this.linkLabelTrelloBoard.Size = new Size(101, 13);
            this.linkLabelTrelloBoard.TabIndex = 11;
            this.linkLabelTrelloBoard.TabStop = true;
            this.linkLabelTrelloBoard.Text = "Development Board";
            this.linkLabelTrelloBoard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelTrelloBoard_LinkClicked);
            // 
            // checkBoxClearEditor
            // 
            this.checkBoxClearEditor.AutoSize = true;
            this.checkBoxClearEditor.Location = new Point(7, 31);
            this.checkBoxClearEditor.Name = "checkBoxClearEditor";
            this.checkBoxClearEditor.Size = new Size(138, 17);
            this.checkBoxClearEditor.TabIndex = 12;
            this.checkBoxClearEditor.Text = "Clear Editor after editing";
            this.checkBoxClearEditor.UseVisualStyleBackColor = true;
            // 
            // buttonDisconnectAccount
            // 
            this.buttonDisconnectAccount.Location = new Point(6, 280);
            this.buttonDisconnectAccount.Name = "buttonDisconnectAccount";
            this.buttonDisconnectAccount.Size = new Size(150, 23);
            this.buttonDisconnectAccount.TabIndex = 13;
            this.buttonDisconnectAccount.Text = "Disconnect Google Account";
            this.buttonDisconnectAccount.UseVisualStyleBackColor = true;
            this.buttonDisconnectAccount.Click += new EventHandler(this.buttonDisconnectAccount_Click);
            // 
            // checkBoxShowCreatorTab
            // 
            this.checkBoxShowCreatorTab.AutoSize = true;
            this.checkBoxShowCreatorTab.Location = new Point(208, 116);
            this.checkBoxShowCreatorTab.Name = "checkBoxShowCreatorTab";
            this.checkBoxShowCreatorTab.Size = new Size(145, 17);
            this.checkBoxShowCreatorTab.TabIndex = 14;
            this.checkBoxShowCreatorTab.Text = "Show Bulk Event Creator";
            this.checkBoxShowCreatorTab.UseVisualStyleBackColor = true;
            // 
            // checkBoxContinuouslyLog
            // 
            this.checkBoxContinuouslyLog.AutoSize = true;
            this.checkBoxContinuouslyLog.Location = new Point(208, 162);
            this.checkBoxContinuouslyLog.Name = "checkBoxContinuouslyLog";
            this.checkBoxContinuouslyLog.Size = new Size(156, 17);
            this.checkBoxContinuouslyLog.TabIndex = 15;
            this.checkBoxContinuouslyLog.Text = "Continuously write log to file";
            this.checkBoxContinuouslyLog.UseVisualStyleBackColor = true;
            // 
            // checkBoxSendNotifications
            // 
            this.checkBoxSendNotifications.AutoSize = true;
            this.checkBoxSendNotifications.Location = new Point(7, 8);
            this.checkBoxSendNotifications.Name = "checkBoxSendNotifications";
            this.checkBoxSendNotifications.Size = new Size(156, 17);
            this.checkBoxSendNotifications.TabIndex = 16;
            this.checkBoxSendNotifications.Text = "Send notifications to guests";
            this.checkBoxSendNotifications.UseVisualStyleBackColor = true;
            // 
            // checkBoxEditRecurring
            // 
            this.checkBoxEditRecurring.AutoSize = true;
            this.checkBoxEditRecurring.Location = new Point(7, 54);
            this.checkBoxEditRecurring.Name = "checkBoxEditRecurring";
            this.checkBoxEditRecurring.Size = new Size(197, 17);
            this.checkBoxEditRecurring.TabIndex = 17;
            this.checkBoxEditRecurring.Text = "Edit recurring events as single event";
            this.checkBoxEditRecurring.UseVisualStyleBackColor = true;
            // 
            // pictureBoxRemoveToolTipItem
            // 
            this.pictureBoxRemoveToolTipItem.Image = Bulk_Edit_Calendar_Events.Properties.Resources.Remove;
            this.pictureBoxRemoveToolTipItem.Location = new Point(351, 41);
            this.pictureBoxRemoveToolTipItem.Name = "pictureBoxRemoveToolTipItem";
            this.pictureBoxRemoveToolTipItem.Size = new Size(25, 25);
            this.pictureBoxRemoveToolTipItem.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxRemoveToolTipItem.TabIndex = 9;
            this.pictureBoxRemoveToolTipItem.TabStop = false;
            this.pictureBoxRemoveToolTipItem.Click += new EventHandler(this.pictureBoxRemoveToolTipItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Bulk_Edit_Calendar_Events.Properties.Resources.calendar;
            this.pictureBox1.Location = new Point(30, 74);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(20, 20);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseHover += new EventHandler(this.pictureBox1_MouseHover);
            // 
            // pictureBoxAddTooltipItem
            // 
            this.pictureBoxAddTooltipItem.Image = Bulk_Edit_Calendar_Events.Properties.Resources.Add;
            this.pictureBoxAddTooltipItem.Location = new Point(351, 10);
            this.pictureBoxAddTooltipItem.Name = "pictureBoxAddTooltipItem";
            this.pictureBoxAddTooltipItem.Size = new Size(25, 25);
            this.pictureBoxAddTooltipItem.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxAddTooltipItem.TabIndex = 5;
            this.pictureBoxAddTooltipItem.TabStop = false;
            this.pictureBoxAddTooltipItem.Click += new EventHandler(this.pictureBoxAddTooltipItem_Click);
            // 
            // linkLabelWebsite
            // 
            this.linkLabelWebsite.AutoSize = true;
            this.linkLabelWebsite.Location = new Point(12, 358);
            this.linkLabelWebsite.Name = "linkLabelWebsite";
            this.linkLabelWebsite.Size = new Size(46, 13);
            this.linkLabelWebsite.TabIndex = 18;
            this.linkLabelWebsite.TabStop = true;
            this.linkLabelWebsite.Text = "Website";
            this.linkLabelWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelWebsite_LinkClicked);
            // 
            // comboBoxDefaultTimeZone
            // 
            this.comboBoxDefaultTimeZone.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDefaultTimeZone.FormattingEnabled = true;
            this.comboBoxDefaultTimeZone.Items.AddRange(new object[] {
            "Calendar",
            "Computer"});
            this.comboBoxDefaultTimeZone.Location = new Point(264, 222);
            this.comboBoxDefaultTimeZone.Name = "comboBoxDefaultTimeZone";
            this.comboBoxDefaultTimeZone.Size = new Size(81, 21);
            this.comboBoxDefaultTimeZone.TabIndex = 20;
            // 
            // labelTimeZoneSource
            // 
            this.labelTimeZoneSource.AutoSize = true;
            this.labelTimeZoneSource.Location = new Point(164, 225);
            this.labelTimeZoneSource.Name = "labelTimeZoneSource";
            this.labelTimeZoneSource.Size = new Size(94, 13);
            this.labelTimeZoneSource.TabIndex = 21;
            this.labelTimeZoneSource.Text = "Time zone source:";
            // 
            // labelMinCalendarAccess
            // 
            this.labelMinCalendarAccess.AutoSize = true;
            this.labelMinCalendarAccess.Location = new Point(164, 251);
            this.labelMinCalendarAccess.Name = "labelMinCalendarAccess";
            this.labelMinCalendarAccess.Size = new Size(152, 13);
            this.labelMinCalendarAccess.TabIndex = 22;
            this.labelMinCalendarAccess.Text = "Minimum calendar permissions:";
            // 
            // comboBoxMinCalendarAccess
            // 
            this.comboBoxMinCalendarAccess.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMinCalendarAccess.FormattingEnabled = true;
            this.comboBoxMinCalendarAccess.Items.AddRange(new object[] {
            "Owner",
            "Writer",
            "Reader"});
            this.comboBoxMinCalendarAccess.Location = new Point(322, 248);
            this.comboBoxMinCalendarAccess.Name = "comboBoxMinCalendarAccess";
            this.comboBoxMinCalendarAccess.Size = new Size(63, 21);
            this.comboBoxMinCalendarAccess.TabIndex = 23;
            // 
            // checkBoxBusinessDays
            // 
            this.checkBoxBusinessDays.AutoSize = true;
            this.checkBoxBusinessDays.Location = new Point(7, 77);
            this.checkBoxBusinessDays.Name = "checkBoxBusinessDays";
            this.checkBoxBusinessDays.Size = new Size(173, 17);
            this.checkBoxBusinessDays.TabIndex = 24;
            this.checkBoxBusinessDays.Text = "\"Move Days\" by business days";
            this.checkBoxBusinessDays.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseRegex
            // 
            this.checkBoxUseRegex.AutoSize = true;
            this.checkBoxUseRegex.Location = new Point(208, 139);
            this.checkBoxUseRegex.Name = "checkBoxUseRegex";
            this.checkBoxUseRegex.Size = new Size(168, 17);
            this.checkBoxUseRegex.TabIndex = 25;
            this.checkBoxUseRegex.Text = "Use Regex for pattern replace";
            this.checkBoxUseRegex.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageEditor);
            this.tabControl.Location = new Point(4, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(398, 337);
            this.tabControl.TabIndex = 26;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.numericUpDownMaxRetries);
            this.tabPageGeneral.Controls.Add(this.labelMaxRetries);
            this.tabPageGeneral.Controls.Add(this.checkBoxTriggerDefaultButtonWithEnter);
            this.tabPageGeneral.Controls.Add(this.listBoxEventTooltip);
            this.tabPageGeneral.Controls.Add(this.checkBoxUseRegex);
            this.tabPageGeneral.Controls.Add(this.comboBoxMinCalendarAccess);
            this.tabPageGeneral.Controls.Add(this.labelSetToolTip);
            this.tabPageGeneral.Controls.Add(this.labelMinCalendarAccess);
            this.tabPageGeneral.Controls.Add(this.labelTimeZoneSource);
            this.tabPageGeneral.Controls.Add(this.pictureBoxAddTooltipItem);
            this.tabPageGeneral.Controls.Add(this.comboBoxDefaultTimeZone);
            this.tabPageGeneral.Controls.Add(this.labelToolTipTest);
            this.tabPageGeneral.Controls.Add(this.pictureBox1);
            this.tabPageGeneral.Controls.Add(this.pictureBoxRemoveToolTipItem);
            this.tabPageGeneral.Controls.Add(this.buttonSubmitReport);
            this.tabPageGeneral.Controls.Add(this.buttonCheckUpdate);
            this.tabPageGeneral.Controls.Add(this.checkBoxContinuouslyLog);
            this.tabPageGeneral.Controls.Add(this.buttonContactDeveloper);
            this.tabPageGeneral.Controls.Add(this.buttonDisconnectAccount);
            this.tabPageGeneral.Controls.Add(this.checkBoxShowCreatorTab);
            this.tabPageGeneral.Location = new Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new Padding(3);
            this.tabPageGeneral.Size = new Size(390, 311);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // checkBoxTriggerDefaultButtonWithEnter
            // 
            this.checkBoxTriggerDefaultButtonWithEnter.Location = new Point(208, 185);
            this.checkBoxTriggerDefaultButtonWithEnter.Name = "checkBoxTriggerDefaultButtonWithEnter";
            this.checkBoxTriggerDefaultButtonWithEnter.Size = new Size(179, 31);
            this.checkBoxTriggerDefaultButtonWithEnter.TabIndex = 26;
            this.checkBoxTriggerDefaultButtonWithEnter.Text = "Trigger tab's default button with \"Enter\"";
            this.checkBoxTriggerDefaultButtonWithEnter.UseVisualStyleBackColor = true;
            // 
            // tabPageEditor
            // 
            this.tabPageEditor.Controls.Add(this.checkBoxAdjustRecurrenceEnd);
            this.tabPageEditor.Controls.Add(this.checkBoxBusinessDays);
            this.tabPageEditor.Controls.Add(this.checkBoxClearEditor);
            this.tabPageEditor.Controls.Add(this.checkBoxSendNotifications);
            this.tabPageEditor.Controls.Add(this.checkBoxEditRecurring);
            this.tabPageEditor.Location = new Point(4, 22);
            this.tabPageEditor.Name = "tabPageEditor";
            this.tabPageEditor.Padding = new Padding(3);
            this.tabPageEditor.Size = new Size(390, 311);
            this.tabPageEditor.TabIndex = 1;
            this.tabPageEditor.Text = "Editor";
            this.tabPageEditor.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMaxRetries
            // 
            this.numericUpDownMaxRetries.Location = new Point(321, 280);
            this.numericUpDownMaxRetries.Name = "numericUpDownMaxRetries";
            this.numericUpDownMaxRetries.Size = new Size(55, 20);
            this.numericUpDownMaxRetries.TabIndex = 28;
            // 
            // labelMaxRetries
            // 
            this.labelMaxRetries.AutoSize = true;
            this.labelMaxRetries.Location = new Point(164, 275);
            this.labelMaxRetries.Name = "labelMaxRetries";
            this.labelMaxRetries.Size = new Size(148, 26);
            this.labelMaxRetries.TabIndex = 27;
            this.labelMaxRetries.Text = "Max amount of times to retry a\r\nfailed request:";
            // 
            // checkBoxAdjustRecurrenceEnd
            // 
            this.checkBoxAdjustRecurrenceEnd.AutoSize = true;
            this.checkBoxAdjustRecurrenceEnd.Location = new Point(7, 100);
            this.checkBoxAdjustRecurrenceEnd.Name = "checkBoxAdjustRecurrenceEnd";
            this.checkBoxAdjustRecurrenceEnd.Size = new Size(258, 17);
            this.checkBoxAdjustRecurrenceEnd.TabIndex = 25;
            this.checkBoxAdjustRecurrenceEnd.Text = "Adjust recurrence \"UNTIL\" when event is moved";
            this.checkBoxAdjustRecurrenceEnd.UseVisualStyleBackColor = true;
            // 
            // SettingsWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(402, 404);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.linkLabelWebsite);
            this.Controls.Add(this.linkLabelTrelloBoard);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsWindow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((ISupportInitialize)this.pictureBoxRemoveToolTipItem).EndInit();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBoxAddTooltipItem).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageEditor.ResumeLayout(false);
            this.tabPageEditor.PerformLayout();
            ((ISupportInitialize)this.numericUpDownMaxRetries).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
