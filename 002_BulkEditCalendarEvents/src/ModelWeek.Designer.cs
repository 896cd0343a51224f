using Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
    partial class ModelWeek
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelWeek));
            this.listBoxSunday = new System.Windows.Forms.ListBox();
            this.labelSunday = new System.Windows.Forms.Label();
            this.labelMonday = new System.Windows.Forms.Label();
            this.listBoxMonday = new System.Windows.Forms.ListBox();
            this.labelWednesday = new System.Windows.Forms.Label();
            this.listBoxWednesday = new System.Windows.Forms.ListBox();
            this.labelTuesday = new System.Windows.Forms.Label();
            this.listBoxTuesday = new System.Windows.Forms.ListBox();
            this.labelSaturday = new System.Windows.Forms.Label();
            this.listBoxSaturday = new System.Windows.Forms.ListBox();
            this.labelFriday = new System.Windows.Forms.Label();
            this.listBoxFriday = new System.Windows.Forms.ListBox();
            this.labelThursday = new System.Windows.Forms.Label();
            this.listBoxThursday = new System.Windows.Forms.ListBox();
            this.dateTimePickerNewTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.labelAddTo = new System.Windows.Forms.Label();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.buttonAddTimes = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.listBoxWeeks = new System.Windows.Forms.ListBox();
            this.labelWeeks = new System.Windows.Forms.Label();
            this.dateTimePickerWeek = new System.Windows.Forms.DateTimePicker();
            this.buttonAddWeek = new System.Windows.Forms.Button();
            this.labelRightClickToRemove = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.pictureBoxImport = new System.Windows.Forms.PictureBox();
            this.pictureBoxExport = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxAllDay = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExport)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxSunday
            // 
            this.listBoxSunday.FormattingEnabled = true;
            this.listBoxSunday.Location = new System.Drawing.Point(12, 40);
            this.listBoxSunday.Name = "listBoxSunday";
            this.listBoxSunday.Size = new System.Drawing.Size(82, 225);
            this.listBoxSunday.TabIndex = 14;
            this.listBoxSunday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelSunday
            // 
            this.labelSunday.AutoSize = true;
            this.labelSunday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSunday.Location = new System.Drawing.Point(21, 17);
            this.labelSunday.Name = "labelSunday";
            this.labelSunday.Size = new System.Drawing.Size(63, 20);
            this.labelSunday.TabIndex = 24;
            this.labelSunday.Text = "Sunday";
            // 
            // labelMonday
            // 
            this.labelMonday.AutoSize = true;
            this.labelMonday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMonday.Location = new System.Drawing.Point(108, 17);
            this.labelMonday.Name = "labelMonday";
            this.labelMonday.Size = new System.Drawing.Size(65, 20);
            this.labelMonday.TabIndex = 26;
            this.labelMonday.Text = "Monday";
            // 
            // listBoxMonday
            // 
            this.listBoxMonday.FormattingEnabled = true;
            this.listBoxMonday.Location = new System.Drawing.Point(100, 40);
            this.listBoxMonday.Name = "listBoxMonday";
            this.listBoxMonday.Size = new System.Drawing.Size(82, 225);
            this.listBoxMonday.TabIndex = 25;
            this.listBoxMonday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelWednesday
            // 
            this.labelWednesday.AutoSize = true;
            this.labelWednesday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWednesday.Location = new System.Drawing.Point(272, 17);
            this.labelWednesday.Name = "labelWednesday";
            this.labelWednesday.Size = new System.Drawing.Size(93, 20);
            this.labelWednesday.TabIndex = 30;
            this.labelWednesday.Text = "Wednesday";
            // 
            // listBoxWednesday
            // 
            this.listBoxWednesday.FormattingEnabled = true;
            this.listBoxWednesday.Location = new System.Drawing.Point(276, 40);
            this.listBoxWednesday.Name = "listBoxWednesday";
            this.listBoxWednesday.Size = new System.Drawing.Size(82, 225);
            this.listBoxWednesday.TabIndex = 29;
            this.listBoxWednesday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelTuesday
            // 
            this.labelTuesday.AutoSize = true;
            this.labelTuesday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTuesday.Location = new System.Drawing.Point(194, 17);
            this.labelTuesday.Name = "labelTuesday";
            this.labelTuesday.Size = new System.Drawing.Size(69, 20);
            this.labelTuesday.TabIndex = 28;
            this.labelTuesday.Text = "Tuesday";
            // 
            // listBoxTuesday
            // 
            this.listBoxTuesday.FormattingEnabled = true;
            this.listBoxTuesday.Location = new System.Drawing.Point(188, 40);
            this.listBoxTuesday.Name = "listBoxTuesday";
            this.listBoxTuesday.Size = new System.Drawing.Size(82, 225);
            this.listBoxTuesday.TabIndex = 27;
            this.listBoxTuesday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelSaturday
            // 
            this.labelSaturday.AutoSize = true;
            this.labelSaturday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaturday.Location = new System.Drawing.Point(545, 17);
            this.labelSaturday.Name = "labelSaturday";
            this.labelSaturday.Size = new System.Drawing.Size(73, 20);
            this.labelSaturday.TabIndex = 36;
            this.labelSaturday.Text = "Saturday";
            // 
            // listBoxSaturday
            // 
            this.listBoxSaturday.FormattingEnabled = true;
            this.listBoxSaturday.Location = new System.Drawing.Point(540, 40);
            this.listBoxSaturday.Name = "listBoxSaturday";
            this.listBoxSaturday.Size = new System.Drawing.Size(82, 225);
            this.listBoxSaturday.TabIndex = 35;
            this.listBoxSaturday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelFriday
            // 
            this.labelFriday.AutoSize = true;
            this.labelFriday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFriday.Location = new System.Drawing.Point(466, 17);
            this.labelFriday.Name = "labelFriday";
            this.labelFriday.Size = new System.Drawing.Size(52, 20);
            this.labelFriday.TabIndex = 34;
            this.labelFriday.Text = "Friday";
            // 
            // listBoxFriday
            // 
            this.listBoxFriday.FormattingEnabled = true;
            this.listBoxFriday.Location = new System.Drawing.Point(452, 40);
            this.listBoxFriday.Name = "listBoxFriday";
            this.listBoxFriday.Size = new System.Drawing.Size(82, 225);
            this.listBoxFriday.TabIndex = 33;
            this.listBoxFriday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelThursday
            // 
            this.labelThursday.AutoSize = true;
            this.labelThursday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThursday.Location = new System.Drawing.Point(368, 17);
            this.labelThursday.Name = "labelThursday";
            this.labelThursday.Size = new System.Drawing.Size(74, 20);
            this.labelThursday.TabIndex = 32;
            this.labelThursday.Text = "Thursday";
            // 
            // listBoxThursday
            // 
            this.listBoxThursday.FormattingEnabled = true;
            this.listBoxThursday.Location = new System.Drawing.Point(364, 40);
            this.listBoxThursday.Name = "listBoxThursday";
            this.listBoxThursday.Size = new System.Drawing.Size(82, 225);
            this.listBoxThursday.TabIndex = 31;
            this.listBoxThursday.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // dateTimePickerNewTime
            // 
            this.dateTimePickerNewTime.CustomFormat = "h:mm tt";
            this.dateTimePickerNewTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerNewTime.Location = new System.Drawing.Point(12, 295);
            this.dateTimePickerNewTime.Name = "dateTimePickerNewTime";
            this.dateTimePickerNewTime.ShowUpDown = true;
            this.dateTimePickerNewTime.Size = new System.Drawing.Size(85, 20);
            this.dateTimePickerNewTime.TabIndex = 37;
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoSize = true;
            this.checkBoxSunday.Location = new System.Drawing.Point(157, 271);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(62, 17);
            this.checkBoxSunday.TabIndex = 38;
            this.checkBoxSunday.Text = "Sunday";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // labelAddTo
            // 
            this.labelAddTo.AutoSize = true;
            this.labelAddTo.Location = new System.Drawing.Point(103, 299);
            this.labelAddTo.Name = "labelAddTo";
            this.labelAddTo.Size = new System.Drawing.Size(46, 13);
            this.labelAddTo.TabIndex = 39;
            this.labelAddTo.Text = "add to...";
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoSize = true;
            this.checkBoxMonday.Location = new System.Drawing.Point(157, 294);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(64, 17);
            this.checkBoxMonday.TabIndex = 40;
            this.checkBoxMonday.Text = "Monday";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoSize = true;
            this.checkBoxTuesday.Location = new System.Drawing.Point(157, 317);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(67, 17);
            this.checkBoxTuesday.TabIndex = 41;
            this.checkBoxTuesday.Text = "Tuesday";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoSize = true;
            this.checkBoxFriday.Location = new System.Drawing.Point(157, 386);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(54, 17);
            this.checkBoxFriday.TabIndex = 44;
            this.checkBoxFriday.Text = "Friday";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoSize = true;
            this.checkBoxThursday.Location = new System.Drawing.Point(157, 363);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(70, 17);
            this.checkBoxThursday.TabIndex = 43;
            this.checkBoxThursday.Text = "Thursday";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoSize = true;
            this.checkBoxWednesday.Location = new System.Drawing.Point(157, 340);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(83, 17);
            this.checkBoxWednesday.TabIndex = 42;
            this.checkBoxWednesday.Text = "Wednesday";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoSize = true;
            this.checkBoxSaturday.Location = new System.Drawing.Point(157, 409);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(68, 17);
            this.checkBoxSaturday.TabIndex = 45;
            this.checkBoxSaturday.Text = "Saturday";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // buttonAddTimes
            // 
            this.buttonAddTimes.Location = new System.Drawing.Point(25, 357);
            this.buttonAddTimes.Name = "buttonAddTimes";
            this.buttonAddTimes.Size = new System.Drawing.Size(101, 23);
            this.buttonAddTimes.TabIndex = 46;
            this.buttonAddTimes.Text = "Add time to days";
            this.buttonAddTimes.UseVisualStyleBackColor = true;
            this.buttonAddTimes.Click += new System.EventHandler(this.buttonAddTimes_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(526, 438);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 23);
            this.buttonClose.TabIndex = 47;
            this.buttonClose.Text = "Save and Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // listBoxWeeks
            // 
            this.listBoxWeeks.FormattingEnabled = true;
            this.listBoxWeeks.Location = new System.Drawing.Point(276, 317);
            this.listBoxWeeks.Name = "listBoxWeeks";
            this.listBoxWeeks.Size = new System.Drawing.Size(220, 108);
            this.listBoxWeeks.TabIndex = 48;
            this.listBoxWeeks.MouseDown += new MouseEventHandler(listBox_MouseDown);
            // 
            // labelWeeks
            // 
            this.labelWeeks.AutoSize = true;
            this.labelWeeks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWeeks.Location = new System.Drawing.Point(275, 299);
            this.labelWeeks.Name = "labelWeeks";
            this.labelWeeks.Size = new System.Drawing.Size(47, 15);
            this.labelWeeks.TabIndex = 49;
            this.labelWeeks.Text = "Weeks:";
            // 
            // dateTimePickerWeek
            // 
            this.dateTimePickerWeek.CustomFormat = "M/d/yyyy";
            this.dateTimePickerWeek.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerWeek.Location = new System.Drawing.Point(502, 317);
            this.dateTimePickerWeek.Name = "dateTimePickerWeek";
            this.dateTimePickerWeek.Size = new System.Drawing.Size(116, 20);
            this.dateTimePickerWeek.TabIndex = 50;
            // 
            // buttonAddWeek
            // 
            this.buttonAddWeek.Location = new System.Drawing.Point(543, 343);
            this.buttonAddWeek.Name = "buttonAddWeek";
            this.buttonAddWeek.Size = new System.Drawing.Size(75, 23);
            this.buttonAddWeek.TabIndex = 51;
            this.buttonAddWeek.Text = "Add week";
            this.buttonAddWeek.UseVisualStyleBackColor = true;
            this.buttonAddWeek.Click += new System.EventHandler(this.buttonAddWeek_Click);
            // 
            // labelRightClickToRemove
            // 
            this.labelRightClickToRemove.AutoSize = true;
            this.labelRightClickToRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightClickToRemove.Location = new System.Drawing.Point(-3, 456);
            this.labelRightClickToRemove.Name = "labelRightClickToRemove";
            this.labelRightClickToRemove.Size = new System.Drawing.Size(204, 13);
            this.labelRightClickToRemove.TabIndex = 52;
            this.labelRightClickToRemove.Text = "*Right-click to remove an item from the list";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTime.Location = new System.Drawing.Point(12, 277);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(38, 15);
            this.labelTime.TabIndex = 53;
            this.labelTime.Text = "Time:";
            // 
            // pictureBoxImport
            // 
            this.pictureBoxImport.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.import;
            this.pictureBoxImport.Location = new System.Drawing.Point(570, 271);
            this.pictureBoxImport.Name = "pictureBoxImport";
            this.pictureBoxImport.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxImport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImport.TabIndex = 54;
            this.pictureBoxImport.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxImport, "Import a model week from a file");
            this.pictureBoxImport.Click += new System.EventHandler(this.pictureBoxImport_Click);
            // 
            // pictureBoxExport
            // 
            this.pictureBoxExport.Image = global::Bulk_Edit_Calendar_Events.Properties.Resources.export;
            this.pictureBoxExport.Location = new System.Drawing.Point(601, 271);
            this.pictureBoxExport.Name = "pictureBoxExport";
            this.pictureBoxExport.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxExport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxExport.TabIndex = 55;
            this.pictureBoxExport.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxExport, "Export a model week to a file");
            this.pictureBoxExport.Click += new System.EventHandler(this.pictureBoxExport_Click);
            // 
            // checkBoxAllDay
            // 
            this.checkBoxAllDay.AutoSize = true;
            this.checkBoxAllDay.Location = new System.Drawing.Point(13, 322);
            this.checkBoxAllDay.Name = "checkBoxAllDay";
            this.checkBoxAllDay.Size = new System.Drawing.Size(59, 17);
            this.checkBoxAllDay.TabIndex = 56;
            this.checkBoxAllDay.Text = "All Day";
            this.checkBoxAllDay.UseVisualStyleBackColor = true;
            this.checkBoxAllDay.CheckedChanged += new System.EventHandler(this.checkBoxAllDay_CheckedChanged);
            // 
            // ModelWeek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 470);
            this.Controls.Add(this.checkBoxAllDay);
            this.Controls.Add(this.pictureBoxExport);
            this.Controls.Add(this.pictureBoxImport);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelRightClickToRemove);
            this.Controls.Add(this.buttonAddWeek);
            this.Controls.Add(this.dateTimePickerWeek);
            this.Controls.Add(this.labelWeeks);
            this.Controls.Add(this.listBoxWeeks);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonAddTimes);
            this.Controls.Add(this.checkBoxSaturday);
            this.Controls.Add(this.checkBoxFriday);
            this.Controls.Add(this.checkBoxThursday);
            this.Controls.Add(this.checkBoxWednesday);
            this.Controls.Add(this.checkBoxTuesday);
            this.Controls.Add(this.checkBoxMonday);
            this.Controls.Add(this.labelAddTo);
            this.Controls.Add(this.checkBoxSunday);
            this.Controls.Add(this.dateTimePickerNewTime);
            this.Controls.Add(this.labelSaturday);
            this.Controls.Add(this.listBoxSaturday);
            this.Controls.Add(this.labelFriday);
            this.Controls.Add(this.listBoxFriday);
            this.Controls.Add(this.labelThursday);
            this.Controls.Add(this.listBoxThursday);
            this.Controls.Add(this.labelWednesday);
            this.Controls.Add(this.listBoxWednesday);
            this.Controls.Add(this.labelTuesday);
            this.Controls.Add(this.listBoxTuesday);
            this.Controls.Add(this.labelMonday);
            this.Controls.Add(this.listBoxMonday);
            this.Controls.Add(this.labelSunday);
            this.Controls.Add(this.listBoxSunday);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ModelWeek";
            this.Text = "\"Model Week\" creator";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ListBox listBoxSunday;
        private Label labelSunday;
        private Label labelMonday;
        private ListBox listBoxMonday;
        private Label labelWednesday;
        private ListBox listBoxWednesday;
        private Label labelTuesday;
        private ListBox listBoxTuesday;
        private Label labelSaturday;
        private ListBox listBoxSaturday;
        private Label labelFriday;
        private ListBox listBoxFriday;
        private Label labelThursday;
        private ListBox listBoxThursday;
        private DateTimePicker dateTimePickerNewTime;
        private CheckBox checkBoxSunday;
        private Label labelAddTo;
        private CheckBox checkBoxMonday;
        private CheckBox checkBoxTuesday;
        private CheckBox checkBoxFriday;
        private CheckBox checkBoxThursday;
        private CheckBox checkBoxWednesday;
        private CheckBox checkBoxSaturday;
        private Button buttonAddTimes;
        private Button buttonClose;
        private ListBox listBoxWeeks;
        private Label labelWeeks;
        private DateTimePicker dateTimePickerWeek;
        private Button buttonAddWeek;
        private Label labelRightClickToRemove;
        private Dictionary<DayOfWeek, List<SerializableKeyValuePair<DateTime, bool>>> modelWeekDictionary = new Dictionary<DayOfWeek, List<SerializableKeyValuePair<DateTime, bool>>>();
        private List<DateTime> weeks = new List<DateTime>();
        private Label labelTime;
        private string exportDirectory = Path.Combine(CommonBase.UserSettings, "Model Weeks");
        private PictureBox pictureBoxImport;
        private PictureBox pictureBoxExport;
        private ToolTip toolTip1;
        private CheckBox checkBoxAllDay;
    }
}
