/*
 * Exercises the editor's logic on the shared Main and Editor objects without going through Apply.
 * The controls are set first, and then the helper under test is called directly. EventEditorHelper
 * edits one sample event in place, ModalEditorHelper saves, clears and restores the editor
 * together with its recurrence rule, and RecurrenceEditor must rebuild the same rule it was given.
 */
using System;
using System.Linq;
using System.Reflection;
using Base;
using Bulk_Edit_Calendar_Events;
using Google.Apis.Calendar.v3.Data;
using Xunit;

namespace Classic.Tests
{
	/// <summary>
	/// The logic the editor rests on: the helper that reads the editor's controls, the remembered
	/// editor values and the recurrence editor's rule.
	/// </summary>
	public class EditorLogicTests : ClassicTest
	{
		/// <summary>
		/// Builds a new half-hour event with a time zone and default reminders on each call, so
		/// edits made in one test never reach another.
		/// </summary>
		private static Event Sample() => new Event
		{
			Id = "e1",
			Summary = "Standup",
			Description = "Notes",
			Start = new EventDateTime { DateTime = new DateTime(2027, 3, 1, 9, 0, 0), TimeZone = "America/New_York" },
			End = new EventDateTime { DateTime = new DateTime(2027, 3, 1, 9, 30, 0), TimeZone = "America/New_York" },
			Reminders = new Event.RemindersData { UseDefault = true }
		};

		[Fact]
		public void EventEditorHelper_AppliesTheCheckedSectionsAsTheControlsSay()
		{
			var helper = new EventEditorHelper(Main);
			var e = Sample();
			// While no section is checked, both helpers return null. The event is passed by ref
			// into each helper.
			Assert.Null(helper.EditTitle(ref e));
			Assert.Null(helper.CopyOrMove(ref e));

			Editor.checkBoxTitleEditor.Checked = Editor.checkBoxDescriptionEditor.Checked = Editor.checkBoxDurationEditor.Checked = Editor.checkBoxVisibilityEditor.Checked = true;
			Editor.waterMarkTextBoxTitleEditor.Text = "Daily ";
			Pick(Editor.comboBoxTitleAppendReplace, "Append to...");
			Pick(Editor.comboBoxBeginningEndSelector, "Beginning");
			Editor.waterMarkRichTextBoxDescriptionEditor.Text = "Agenda";
			Pick(Editor.comboBoxChangeDurationMethod, "By Amount");
			Editor.numericUpDownDurationPicker.Value = 15;
			Pick(Editor.comboBoxTimeTypePicker2, "Minutes");
			Pick(Editor.comboBoxLongerShorterPicker, "Longer");
			Pick(Editor.comboBoxVisibilitySelector, "Public");

			// The title result is non-null and carries undo instructions. "Daily " prepended at
			// the beginning gives "Daily Standup". A 15-minute "Longer" change moves End from 9:30
			// to 9:45, and "Public" is stored in lowercase.
			Assert.NotEmpty(helper.EditTitle(ref e).UndoInstructions);
			helper.EditDescription(ref e);
			helper.EditDuration(ref e);
			helper.EditVisibility(ref e);
			Assert.Equal("Daily Standup", e.Summary);
			Assert.Equal("Agenda", e.Description);
			Assert.Equal(new DateTime(2027, 3, 1, 9, 45, 0), e.End.DateTime);
			Assert.Equal("public", e.Visibility);
		}

		[Fact]
		public void ModalEditorHelper_SavesResetsAndRestoresTheEditor()
		{
			Main.checkBoxUseModalEditor.Checked = true;
			Editor.checkBoxTitleEditor.Checked = true;
			Editor.waterMarkTextBoxTitleEditor.Text = "New";
			Pick(Editor.comboBoxTitleAppendReplace, "Replace pattern");
			Pick(Editor.comboBoxSpecificTimeTypePicker, "Hours");
			Pick(Editor.comboBoxGuestsAddRemove, "Remove");
			Editor.comboBoxStartTimezone.SelectedItem = Timezone.FromId("Asia/Tokyo");
			Editor.comboBoxColorSelector.SelectedIndex = 2;
			Main.RecurrenceEditor = new RecurrenceEditor("RRULE:FREQ=DAILY;COUNT=4", MonthRepeat.Week);
			// This snapshot is taken after every kind of control has been set: checkbox, text,
			// combo choices, time zone object, colour index and the recurrence editor. ResetEditor
			// then empties them (the RRULE becomes ""), and RestoreModalEditor must bring each one
			// back.
			ModalEditorHelper.SaveModalEditor(Main);

			ModalEditorHelper.ResetEditor(Main);
			Assert.False(Editor.checkBoxTitleEditor.Checked);
			Assert.Equal("", Editor.waterMarkTextBoxTitleEditor.Text);
			Assert.Equal("", Main.RecurrenceEditor.RRULE);

			ModalEditorHelper.RestoreModalEditor(Main);
			Assert.True(Editor.checkBoxTitleEditor.Checked);
			Assert.Equal("New", Editor.waterMarkTextBoxTitleEditor.Text);
			Assert.Equal("Replace pattern", Editor.comboBoxTitleAppendReplace.SelectedItem);
			Assert.Equal("Hours", Editor.comboBoxSpecificTimeTypePicker.SelectedItem);
			Assert.Equal("Remove", Editor.comboBoxGuestsAddRemove.SelectedItem);
			Assert.Equal("Asia/Tokyo", ((Timezone)Editor.comboBoxStartTimezone.SelectedItem).Id);
			Assert.Equal(2, Editor.comboBoxColorSelector.SelectedIndex);
			Assert.Equal("RRULE:FREQ=DAILY;COUNT=4", Main.RecurrenceEditor.RRULE);
			Assert.Equal(MonthRepeat.Week, Main.RecurrenceEditor.MonthRepeat);
		}

		/// <summary>
		/// Each case must round-trip: the constructor fills the controls from the rule, and OK
		/// rebuilds the identical text. The braced placeholders and "Never" are included as well.
		/// Only the monthly rule is paired with MonthRepeat.Week.
		/// </summary>
		[Theory]
		[InlineData("RRULE:FREQ=WEEKLY;COUNT=5;INTERVAL=2;BYDAY=MO,WE", MonthRepeat.ByDayOfMonth)]
		[InlineData("RRULE:FREQ=WEEKLY;BYDAY={DayOfWeek}", MonthRepeat.ByDayOfMonth)]
		[InlineData("RRULE:FREQ=MONTHLY;UNTIL=20270601T040000Z;BYDAY={DayOfWeekInstance}{DayOfWeek}", MonthRepeat.Week)]
		[InlineData("RRULE:FREQ=YEARLY;INTERVAL=3", MonthRepeat.ByDayOfMonth)]
		[InlineData("Never", MonthRepeat.ByDayOfMonth)]
		public void RecurrenceEditor_ReadsARuleIntoItsControlsAndWritesItBack(string rule, MonthRepeat monthRepeat)
		{
			// The using block disposes the editor form after each case.
			using (var editor = new RecurrenceEditor(rule, monthRepeat))
			{
				Assert.Equal(rule, editor.RRULE);
				// OK rebuilds the rule from the controls the constructor filled.
				typeof(RecurrenceEditor).GetMethod("ButtonOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { null, EventArgs.Empty });
				Assert.Equal(rule, editor.RRULE);
				Assert.Equal(monthRepeat, editor.MonthRepeat);
			}
		}
	}
}
