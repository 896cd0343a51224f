/*
 * Shows a stored RRULE in the dialog's controls and, on OK, turns the controls back into a rule
 * string. The constructor builds the controls and ends with LoadRule, which stores RRULE and
 * MonthRepeat and sets every control from them. UpdateEnabled runs after each repeat or weekday
 * change and enables only the controls that the chosen repeat uses. ButtonOk_Click checks the
 * choices, takes a screenshot and stores the result of BuildRule. Any close without OK calls
 * LoadRule with the stored rule, so the next showing starts from the last accepted rule.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Base;
using Ical.Net.DataTypes;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Dialog that turns the repeat choices into an RRULE. RRULE starts as the rule given to the
	/// constructor; OK replaces it and Cancel keeps it. Closing only hides the dialog, so Main shows
	/// the same instance again.
	/// </summary>
	public class RecurrenceEditor : Form
	{
		// Written into the rule literally; EventFunctions.EditEventRecurrence fills them in per event.
		private const string DAYOFWEEK_VARIABLE = "{DayOfWeek}";
		/// <summary>
		/// Placed just before DAYOFWEEK_VARIABLE in a monthly BYDAY, giving
		/// "{DayOfWeekInstance}{DayOfWeek}".
		/// </summary>
		private const string DAYOFWEEKINSTANCE_VARIABLE = "{DayOfWeekInstance}";

		private readonly ComboBox comboBoxRepeat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Width = 160 };
		/// <summary>
		/// Allows 1 to 999. LoadRule clamps the parsed interval and count into this range before
		/// assigning, because a NumericUpDown throws when given a value outside Minimum and
		/// Maximum.
		/// </summary>
		private readonly NumericUpDown numericUpDownInterval = new NumericUpDown { Minimum = 1, Maximum = 999, Location = new Point(100, 42), Width = 60 };
		/// <summary>
		/// Indexed by the DayOfWeek value, so index 0 is Sunday and index 6 is Saturday.
		/// </summary>
		private readonly CheckBox[] checkBoxDays = new CheckBox[7];
		private readonly CheckBox checkBoxEventWeekday = new CheckBox { Text = "Same weekday as each event", AutoSize = true, Location = new Point(100, 100) };
		private readonly RadioButton radioButtonDayOfMonth = new RadioButton { Text = "Same day of the month", AutoSize = true, Location = new Point(100, 130) };
		private readonly RadioButton radioButtonWeekOfMonth = new RadioButton { Text = "Same weekday of the month (e.g. the 2nd Tuesday)", AutoSize = true, Location = new Point(100, 152) };
		private readonly RadioButton radioButtonEndNever = new RadioButton { Text = "Never", AutoSize = true, Location = new Point(100, 185) };
		/// <summary>
		/// The three end choices sit directly on the form, so they form one radio group.
		/// </summary>
		private readonly RadioButton radioButtonEndAfter = new RadioButton { Text = "After", Size = new Size(65, 20), Location = new Point(100, 210) };
		private readonly NumericUpDown numericUpDownCount = new NumericUpDown { Minimum = 1, Maximum = 999, Location = new Point(170, 208), Width = 60 };
		private readonly RadioButton radioButtonEndOn = new RadioButton { Text = "On", Size = new Size(65, 20), Location = new Point(100, 238) };
		private readonly DateTimePicker dateTimePickerUntil = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(170, 236), Width = 120 };

		public RecurrenceEditor(string rrule, MonthRepeat monthRepeat)
		{
			Text = "Recurrence Editor";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 310);

			// SelectedIndex is cast to and from RepeatMethod, so this item order must match that
			// enum's values.
			comboBoxRepeat.Items.AddRange(new object[] { "Does not repeat", "Daily", "Weekly", "Monthly", "Yearly" });
			comboBoxRepeat.SelectedIndexChanged += (sender, e) => UpdateEnabled();
			Controls.AddRange(new Control[] { NewLabel("Repeat", 15), comboBoxRepeat, NewLabel("Every", 45), numericUpDownInterval, NewLabel("On", 75), checkBoxEventWeekday,
				NewLabel("Monthly", 132), radioButtonDayOfMonth, radioButtonWeekOfMonth, NewLabel("Ends", 187), radioButtonEndNever, radioButtonEndAfter, numericUpDownCount,
				new Label { Text = "occurrences", AutoSize = true, Location = new Point(235, 212) }, radioButtonEndOn, dateTimePickerUntil });
			// The checkboxes go Sunday to Saturday, the order of DayOfWeek.
			for (int i = 0; i < 7; i++)
			{
				// Each label is the first two letters of the enum name, for example "Su" or "Mo".
				checkBoxDays[i] = new CheckBox { Text = ((DayOfWeek)i).ToString().Substring(0, 2), AutoSize = true, Location = new Point(100 + i * 44, 74) };
				Controls.Add(checkBoxDays[i]);
			}
			checkBoxEventWeekday.CheckedChanged += (sender, e) => UpdateEnabled();
			// The month choices and the end choices are separate groups of radio buttons.
			var monthPanel = new Panel { Location = new Point(0, 125), Size = new Size(420, 50) };
			// The panel sits at y = 125, so the positions become relative to the panel: 130
			// becomes 5 and 152 becomes 27.
			radioButtonDayOfMonth.Top -= 125;
			radioButtonWeekOfMonth.Top -= 125;
			monthPanel.Controls.AddRange(new Control[] { radioButtonDayOfMonth, radioButtonWeekOfMonth });
			Controls.Add(monthPanel);

			var buttonOk = new Button { Text = "OK", Location = new Point(240, 275) };
			buttonOk.Click += ButtonOk_Click;
			// Only Cancel closes the dialog by itself. OK has no DialogResult, so ButtonOk_Click
			// decides whether the dialog closes.
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(325, 275) };
			Controls.AddRange(new Control[] { buttonOk, buttonCancel });
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			// Closing without OK puts the controls back to the kept rule.
			FormClosing += (sender, e) => { if (DialogResult != DialogResult.OK) LoadRule(RRULE, MonthRepeat); };

			// Called last, because it fills controls that must already exist and it sets the
			// starting RRULE.
			LoadRule(rrule, monthRepeat);
		}

		public string RRULE { get; private set; }

		public MonthRepeat MonthRepeat { get; private set; }

		private static Label NewLabel(string text, int y)
		{
			return new Label { Text = text, AutoSize = true, Location = new Point(12, y) };
		}

		private void UpdateEnabled()
		{
			bool weekly = comboBoxRepeat.SelectedIndex == (int)RepeatMethod.Weekly;
			checkBoxEventWeekday.Enabled = weekly;
			// The seven day boxes are disabled when each event's own weekday is used instead.
			foreach (var checkBox in checkBoxDays) checkBox.Enabled = weekly && !checkBoxEventWeekday.Checked;
			radioButtonDayOfMonth.Enabled = radioButtonWeekOfMonth.Enabled = comboBoxRepeat.SelectedIndex == (int)RepeatMethod.Monthly;
			// All the interval and end controls share one value: they are off only for "Does not
			// repeat".
			numericUpDownInterval.Enabled = radioButtonEndNever.Enabled = radioButtonEndAfter.Enabled = radioButtonEndOn.Enabled = numericUpDownCount.Enabled = dateTimePickerUntil.Enabled
				= comboBoxRepeat.SelectedIndex != (int)RepeatMethod.DoesNotRepeat;
		}

		/// <summary>
		/// Shows a rule in the controls. An empty rule leaves every choice at its default; "Never"
		/// is no repeat.
		/// </summary>
		private void LoadRule(string rrule, MonthRepeat monthRepeat)
		{
			// A null rule is kept as an empty string, so the RRULE property and the Contains check
			// below never see null.
			RRULE = rrule ?? "";
			MonthRepeat = monthRepeat;
			var pattern = new RecurrencePattern(RRULE);

			switch (pattern.Frequency)
			{
				case FrequencyType.Daily: comboBoxRepeat.SelectedIndex = (int)RepeatMethod.Daily; break;
				case FrequencyType.Weekly: comboBoxRepeat.SelectedIndex = (int)RepeatMethod.Weekly; break;
				case FrequencyType.Monthly: comboBoxRepeat.SelectedIndex = (int)RepeatMethod.Monthly; break;
				case FrequencyType.Yearly: comboBoxRepeat.SelectedIndex = (int)RepeatMethod.Yearly; break;
				// Any frequency other than these four, such as hourly, shows as "Does not repeat".
				default: comboBoxRepeat.SelectedIndex = (int)RepeatMethod.DoesNotRepeat; break;
			}
			// Example: INTERVAL=0 shows 1, and INTERVAL=1500 shows 999.
			numericUpDownInterval.Value = Math.Max(1, Math.Min(999, pattern.Interval));
			for (int i = 0; i < 7; i++)
				checkBoxDays[i].Checked = pattern.ByDay.Any(d => d.DayOfWeek == (DayOfWeek)i);
			// The placeholder cannot be parsed as a weekday, so it is found in the raw rule text
			// instead.
			checkBoxEventWeekday.Checked = pattern.Frequency == FrequencyType.Weekly && RRULE.Contains(DAYOFWEEK_VARIABLE);
			// Every value other than Week selects "Same day of the month".
			radioButtonWeekOfMonth.Checked = monthRepeat == MonthRepeat.Week;
			radioButtonDayOfMonth.Checked = monthRepeat != MonthRepeat.Week;

			// Count is checked first, so a rule carrying both reports an occurrence count.
			radioButtonEndAfter.Checked = pattern.Count != int.MinValue;
			// Exactly one of the three end choices ends up checked. Here int.MinValue counts as
			// "no count" and DateTime.MinValue as "no end date".
			radioButtonEndOn.Checked = pattern.Count == int.MinValue && pattern.Until != DateTime.MinValue;
			radioButtonEndNever.Checked = pattern.Count == int.MinValue && pattern.Until == DateTime.MinValue;
			// Example: COUNT=5 shows 5. A rule without a count shows 1.
			numericUpDownCount.Value = pattern.Count == int.MinValue ? 1 : Math.Max(1, Math.Min(999, pattern.Count));
			// With no end date the picker shows today. Otherwise it shows the local calendar date
			// of UNTIL.
			dateTimePickerUntil.Value = pattern.Until == DateTime.MinValue ? DateTime.Today : pattern.Until.ToLocalTime().Date;
			// Called again at the end because the change handlers do not fire when a value stays
			// the same.
			UpdateEnabled();
		}

		private void ButtonOk_Click(object sender, EventArgs e)
		{
			// A weekly repeat needs at least one weekday; the dialog stays open otherwise.
			if (comboBoxRepeat.SelectedIndex == (int)RepeatMethod.Weekly && !checkBoxEventWeekday.Checked && !checkBoxDays.Any(c => c.Checked))
			{
				// The method returns before setting DialogResult, which is what keeps the dialog
				// open.
				Logger.LogWarning("RRULE is invalid (reason: weekly selected, but no weekdays)");
				CommonBase.DialogManager.Show("To repeat weekly, some weekdays must be selected");
				return;
			}

			// Taken before DialogResult is set, while the dialog is still on screen, so the
			// picture is copied from the screen.
			CommonBase.RecurrenceEditorScreenshot = Screenshot.TakeScreenshot(this);
			// Stored even when the repeat is not monthly.
			MonthRepeat = radioButtonWeekOfMonth.Checked ? MonthRepeat.Week : MonthRepeat.ByDayOfMonth;
			RRULE = BuildRule();
			Logger.Log("Resulting RRULE: " + RRULE, "RecurrenceEditor", true);
			// Setting DialogResult closes the modal dialog. FormClosing then sees OK and keeps the
			// new rule.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// "Never" for no repeat. Rules with a placeholder are written by hand, because the pattern
		/// cannot hold one; the others come from RecurrencePattern.
		/// </summary>
		private string BuildRule()
		{
			var method = (RepeatMethod)comboBoxRepeat.SelectedIndex;
			if (method == RepeatMethod.DoesNotRepeat)
				return "Never";

			// Any choice other than Daily, Weekly or Monthly becomes Yearly.
			var pattern = new RecurrencePattern { Frequency = method == RepeatMethod.Daily ? FrequencyType.Daily : method == RepeatMethod.Weekly ? FrequencyType.Weekly : method == RepeatMethod.Monthly ? FrequencyType.Monthly : FrequencyType.Yearly };
			// Count takes priority over an end date. "Never" sets neither.
			if (radioButtonEndAfter.Checked)
				pattern.Count = (int)numericUpDownCount.Value;
			else if (radioButtonEndOn.Checked)
				pattern.Until = Timezone.ConvertTimeToUtc(dateTimePickerUntil.Value.Date);
			pattern.Interval = (int)numericUpDownInterval.Value;
			// Only explicitly chosen weekdays go into ByDay. Placeholder weekdays are appended as
			// text below.
			for (int i = 0; i < 7; i++)
				if (method == RepeatMethod.Weekly && !checkBoxEventWeekday.Checked && checkBoxDays[i].Checked)
					pattern.ByDay.Add(new WeekDay((DayOfWeek)i));

			// Example: Weekly with "Same weekday as each event" ends the rule with
			// ";BYDAY={DayOfWeek}". A monthly repeat on the same weekday of the month ends it with
			// ";BYDAY={DayOfWeekInstance}{DayOfWeek}".
			string rule = "RRULE:" + pattern;
			if (method == RepeatMethod.Weekly && checkBoxEventWeekday.Checked)
				rule += ";BYDAY=" + DAYOFWEEK_VARIABLE;
			else if (method == RepeatMethod.Monthly && radioButtonWeekOfMonth.Checked)
				rule += ";BYDAY=" + DAYOFWEEKINSTANCE_VARIABLE + DAYOFWEEK_VARIABLE;
			return rule;
		}
	}
}
