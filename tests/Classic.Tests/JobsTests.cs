/*
 * Drives the classic program's jobs end to end against the stub calendar server: listing
 * calendars, searching, working with the event list, filtering, bulk edits with undo, copy, move,
 * recurrence and delete, creating events, remembering tab values and exporting files. Most tests
 * call Connect, which leaves 11 events listed, and narrow the checked events with Filter before
 * applying. Results are read back from the server by id with Get or by title with Find, not from
 * the list. Main, Editor and Settings.Instance are shared, so each test sets the options it
 * depends on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Base;
using Bulk_Edit_Calendar_Events;
using Google.Apis.Calendar.v3.Data;
using Xunit;

namespace Classic.Tests
{
	/// <summary>
	/// The classic program's jobs, each driven through its handlers against the stub server.
	/// </summary>
	public class JobsTests : ClassicTest
	{
		/// <summary>
		/// Returns the titles of a calendar combo box in item order, so they can be compared with
		/// an expected array.
		/// </summary>
		private static string[] Summaries(ComboBox box) => box.Items.Cast<CalendarListEntry>().Select(c => c.Summary).ToArray();

		[Fact]
		public void GetCalendars_ListsByAccessRole_ReaderCalendarOnlyCopies_SwitchAsksFirst()
		{
			// At the default minimum access only two calendars are listed. Lowering the minimum to
			// Reader adds the read-only holiday calendar.
			Click(Main, "buttonGetCalendars_Click");
			Assert.Equal(new[] { "Team calendar", "user@example.com" }, Summaries(Main.comboBoxCalendarSelector));

			Settings.Instance.MinCalendarAccess = CalendarAccessRole.Reader;
			Click(Main, "buttonGetCalendars_Click");
			Assert.Equal(new[] { "Holidays in United States", "Team calendar", "user@example.com" }, Summaries(Main.comboBoxCalendarSelector));
			// Events are copied or moved only into calendars one may write.
			Assert.Equal(new[] { "Team calendar", "user@example.com" }, Summaries(Editor.comboBoxCopyMoveCalendarSelector));
			// While the reader calendar is selected, the title section is disabled and the
			// copy/move selector is locked on Copy.
			Assert.Equal("reader", Main.SelectedCalendar.AccessRole);
			Assert.False(Editor.checkBoxControlledPanelTitle.Enabled);
			Editor.checkBoxCopyMoveEditor.Checked = true;
			Assert.Equal("Copy", Editor.comboBoxCopyMoveSelector.SelectedItem);
			Assert.False(Editor.comboBoxCopyMoveSelector.Enabled);

			Click(Main, "buttonGetEvents_Click");
			Click(Main, "pictureBoxSelectAll_Click");
			// With events listed and all of them checked, changing the calendar asks first. A "No"
			// keeps the holiday calendar selected. A "Yes" switches to index 2, empties the list
			// and enables the title section again.
			Dialogs.Answer = BECEDialogResult.No;
			Main.comboBoxCalendarSelector.SelectedIndex = 2;
			Assert.Contains("are you sure you want to switch calendars", Dialogs.Messages.Last());
			Assert.Equal("Holidays in United States", Main.SelectedCalendar.Summary);
			Dialogs.Answer = BECEDialogResult.Yes;
			Main.comboBoxCalendarSelector.SelectedIndex = 2;
			Assert.Equal("user@example.com", Main.SelectedCalendar.Summary);
			Assert.Empty(Listed);
			Assert.True(Editor.checkBoxControlledPanelTitle.Enabled);
		}

		[Fact]
		public void Search_QueryDatesAndMaximum_ListsRecurringInstances()
		{
			Connect();
			// 11 events come back, 6 of them titled "Team standup", so a recurring event is listed
			// as separate instances.
			Assert.Equal(11, Listed.Count);
			Assert.Equal(6, Listed.Count(s => s == "Team standup"));

			// The quick-pick menu items set the date pickers relative to today: Tomorrow is today
			// plus one day and Yesterday is today minus one.
			Main.splitButtonSearchEnd.SplitMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Tomorrow").PerformClick();
			Assert.Equal(DateTime.Today.AddDays(1), Main.dateTimePickerEndDate.Value);
			Main.splitButtonSearchStart.SplitMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Yesterday").PerformClick();
			Assert.Equal(DateTime.Today.AddDays(-1), Main.dateTimePickerStartDate.Value);

			// The query combined with a one-week window keeps only the standup in that week and
			// its moved instance, whose title also contains "standup".
			Main.checkBoxSearchQuery.Checked = Main.checkBoxSearchStartDate.Checked = Main.checkBoxSearchEndDate.Checked = true;
			Main.textBoxSearchQuery.Text = "standup";
			Main.dateTimePickerStartDate.Value = new DateTime(2026, 12, 14);
			Main.dateTimePickerEndDate.Value = new DateTime(2026, 12, 21);
			Click(Main, "buttonGetEvents_Click");
			Assert.Equal(new[] { "Team standup", "Team standup (moved)" }, Listed);

			Main.checkBoxSearchQuery.Checked = Main.checkBoxSearchStartDate.Checked = Main.checkBoxSearchEndDate.Checked = false;
			// With the query and dates switched off, a maximum of 3 caps the list at three
			// entries.
			Main.numericUpDownEventQuantity.Value = 3;
			Click(Main, "buttonGetEvents_Click");
			Assert.Equal(new[] { "Team standup", "Dentist appointment", "Team standup" }, Listed);
		}

		[Fact]
		public void EventList_SelectAllNone_CheckedOnly_SortedRows_Tooltip()
		{
			Connect();
			// Select All checks all 11 rows, and the label reports them as selected out of total.
			Click(Main, "pictureBoxSelectAll_Click");
			Assert.Equal(11, Checked.Count);
			Assert.Equal("(11 selected/11 total)", F<Label>(Main, "labelSelectedNumber").Text);
			Click(Main, "pictureBoxDeselect_Click");
			Assert.Empty(Checked);

			Filter("dentist");
			// The visibility toggle shows only the checked rows, here the one dentist match, and a
			// second click brings back all 11.
			Click(Main, "pictureBoxFilteredVisbility_Click");
			Assert.Equal(new[] { "Dentist appointment" }, Listed);
			Click(Main, "pictureBoxFilteredVisbility_Click");
			Assert.Equal(11, Listed.Count);

			// Rows sorted by title, as the sort menu leaves them: a filter and a click select the row's own event.
			var rows = EventList.Items.Cast<Event>().OrderBy(ev => ev.Summary).ToArray();
			EventList.Items.Clear();
			EventList.Items.AddRange(rows);
			Filter("dentist");
			int office = Listed.IndexOf("Office closed");
			EventList.SetItemChecked(office, true);
			EventList.SelectedIndex = office;
			Click(Main, "pictureBoxFilteredVisbility_Click");
			Assert.Equal(new[] { "Dentist appointment", "Office closed" }, Listed);
			Click(Main, "pictureBoxFilteredVisbility_Click");

			// The tooltip shows the configured fields in their order, one per line. The mouse
			// point is just inside row 1, and "\r" is removed so the comparison does not depend on
			// line endings.
			Settings.Instance.ToolTipVariables = new[] { "Location", "Title" }.ToList();
			var row = EventList.GetItemRectangle(1);
			Click(Main, "checkedListBox1_MouseMove", new MouseEventArgs(MouseButtons.None, 0, row.X + 20, row.Y + 2, 0));
			Assert.Equal("Location: Smile Dental, 12 Main St\nTitle: Dentist appointment", F<ToolTip>(Main, "toolTip1").GetToolTip(EventList).Replace("\r", ""));
		}

		[Fact]
		public void Filter_KeywordsCaseTimeWindowDurationRecurrenceAndReset()
		{
			Connect();
			// A quoted phrase matches as a whole and a minus-word excludes, which leaves the six
			// unmoved standups. Two plain words match either word, so two events are checked. With
			// case sensitivity on, lowercase "dentist" matches nothing.
			Filter("\"team standup\" -moved");
			Assert.Equal(6, Checked.Count);
			Filter("dentist project");
			Assert.Equal(new[] { "Dentist appointment", "Project review" }, Checked);
			Main.checkBoxCaseSensitive.Checked = true;
			Filter("dentist");
			Assert.Empty(Checked);
			Main.checkBoxCaseSensitive.Checked = false;

			Filter("");
			// Window 13:00 to 14:30. "Start in range" keeps both events that start inside it,
			// while "occur in range" keeps only Project review.
			Main.checkBoxTimeRangeFilter.Checked = true;
			Main.dateTimePickerStartTimeWindow.Value = DateTime.Today.AddHours(13);
			Main.dateTimePickerEndTimeWindow.Value = DateTime.Today.AddHours(14.5);
			Main.radioButtonStartInRange.Checked = true;
			Click(Main, "buttonApplyFilter_Click");
			Assert.Equal(new[] { "Dentist appointment", "Project review" }, Checked);
			Main.radioButtonStartInRange.Checked = false;
			Main.radioButtonOccurInRange.Checked = true;
			Click(Main, "buttonApplyFilter_Click");
			Assert.Equal(new[] { "Project review" }, Checked);
			Main.checkBoxTimeRangeFilter.Checked = false;

			// A duration of 60 checks the two hour-long events. Adding the all-day filter leaves
			// only the all-day event.
			Main.checkBoxDurationFilter.Checked = true;
			Main.numericUpDownDurationFilter.Value = 60;
			Click(Main, "buttonApplyFilter_Click");
			Assert.Equal(new[] { "Dentist appointment", "New Year planning" }, Checked);
			Main.checkBoxAllDayFilter.Checked = true;
			Click(Main, "buttonApplyFilter_Click");
			Assert.Equal(new[] { "Office closed" }, Checked);

			// Reset clears the earlier filters, as the unchecked duration box shows.
			// Recurring-only then checks 7 of the 11.
			Click(Main, "buttonResetFilters_Click");
			Main.radioButtonFilterRecurring.Checked = true;
			Click(Main, "buttonApplyFilter_Click");
			Assert.Equal(7, Checked.Count);
			Assert.False(Main.checkBoxDurationFilter.Checked);
		}

		[Fact]
		public void BulkEdit_TextSections_ThenUndoRestoresTheServer()
		{
			Connect();
			// "project planning" checks the review and the New Year planning event. The title gets
			// " (moved)" appended at the end and the location is replaced. With regex on, the
			// pattern \d\.\d turns "6.2" in the description into "7.0".
			Filter("project planning");
			Editor.checkBoxTitleEditor.Checked = Editor.checkBoxLocationEditor.Checked = Editor.checkBoxDescriptionEditor.Checked = true;
			Editor.waterMarkTextBoxTitleEditor.Text = " (moved)";
			Pick(Editor.comboBoxTitleAppendReplace, "Append to...");
			Pick(Editor.comboBoxBeginningEndSelector, "End");
			Editor.waterMarkTextBoxLocationEditor.Text = "Room 9";
			Settings.Instance.UseRegexAsPatternReplace = true;
			Editor.waterMarkRichTextBoxDescriptionEditor.Text = "7.0";
			Pick(Editor.comboBoxDescriptionAppendReplace, "Replace pattern");
			Editor.waterMarkTextBoxDescriptionReplaceText.Text = @"\d\.\d";
			Click(Main, "buttonApplyEditor_Click");

			Assert.Equal("Done editing events", Dialogs.Messages.Last());
			var review = Get("projectreview1215");
			Assert.Equal("Project review (moved)", review.Summary);
			Assert.Equal("Room 9", review.Location);
			Assert.Equal("Review the Q4 milestones and the 7.0 release plan.", review.Description);
			Assert.Equal("New Year planning (moved)", Get("newyearplanning").Summary);

			// Undo writes the earlier values back to the server, including an empty location for
			// the planning event, which had none.
			Click(Main, "buttonUndoEdit_Click");
			review = Get("projectreview1215");
			Assert.Equal("Project review", review.Summary);
			Assert.Equal("Conference room A", review.Location);
			Assert.Equal("Review the Q4 milestones and the 6.2 release plan.", review.Description);
			Assert.Null(Get("newyearplanning").Location);
		}

		[Fact]
		public void BulkEdit_TimeGuestsRemindersVisibilityColourConferencing()
		{
			Connect();
			Filter("dentist");
			var e = Editor;
			e.checkBoxDurationEditor.Checked = e.checkBoxTimezoneEditor.Checked = e.checkBoxGuestsEditor.Checked = e.checkBoxRemindersEditor.Checked = true;
			e.checkBoxVisibilityEditor.Checked = e.checkBoxTransparencyEditor.Checked = e.checkBoxColorEditor.Checked = e.checkBoxEditConferencing.Checked = true;
			// "Specific Amount" of 90 minutes sets End to Start plus 90. The 2-hour email reminder
			// is stored as 120 minutes, Busy is stored as "opaque" and colour index 3 becomes
			// ColorId "3".
			Pick(e.comboBoxChangeDurationMethod, "Specific Amount");
			e.numericUpDownSpecificDurationPicker.Value = 90;
			Pick(e.comboBoxSpecificTimeTypePicker, "Minutes");
			e.comboBoxStartTimezone.SelectedItem = Timezone.FromId("Europe/Paris");
			e.waterMarkTextBoxGuestEmails.Text = "a@example.com, b@example.com";
			Pick(e.comboBoxAddRemindersTypeSelector, "Email");
			e.numericUpDownAddReminder.Value = 2;
			Pick(e.comboBoxTimeTypePicker3, "Hours");
			Pick(e.comboBoxVisibilitySelector, "Private");
			Pick(e.comboBoxTransparencySelector, "Busy");
			e.comboBoxColorSelector.SelectedIndex = 3;
			Click(Main, "buttonApplyEditor_Click");

			var dentist = Get("dentist1210");
			Assert.Equal(90, (dentist.End.DateTime.Value - dentist.Start.DateTime.Value).TotalMinutes);
			Assert.Equal("Europe/Paris", dentist.Start.TimeZone);
			Assert.Equal(new[] { "a@example.com", "b@example.com" }, dentist.Attendees.Select(a => a.Email));
			Assert.Contains(dentist.Reminders.Overrides, r => r.Method == "email" && r.Minutes == 120);
			Assert.Equal("private", dentist.Visibility);
			Assert.Equal("opaque", dentist.Transparency);
			Assert.Equal("3", dentist.ColorId);
			Assert.NotNull(dentist.ConferenceData);

			// Second pass after a reset. The all-day duration option leaves a date-only Start.
			// Guests "Remove" drops only the address listed. Reminders "Remove All" empties the
			// overrides, which may also come back null. Conferencing is removed.
			Click(Main, "buttonResetEditor_Click");
			e.checkBoxDurationEditor.Checked = e.checkBoxDurationEditorAllDay.Checked = e.checkBoxGuestsEditor.Checked = e.checkBoxRemindersEditor.Checked = e.checkBoxEditConferencing.Checked = true;
			Pick(e.comboBoxGuestsAddRemove, "Remove");
			e.waterMarkTextBoxGuestEmails.Text = "a@example.com";
			Pick(e.comboBoxReminderAddRemove, "Remove");
			Pick(e.comboBoxRemoveRemindersTypeSelector, "All");
			Pick(e.comboBoxConferencingAddRemove, "Remove");
			Filter("dentist");
			Click(Main, "buttonApplyEditor_Click");
			dentist = Get("dentist1210");
			Assert.Equal("2026-12-10", dentist.Start.Date);
			Assert.Equal(new[] { "b@example.com" }, dentist.Attendees.Select(a => a.Email));
			Assert.Empty(dentist.Reminders.Overrides ?? new EventReminder[0]);
			Assert.Null(dentist.ConferenceData);
		}

		[Fact]
		public void BulkEdit_CopyMoveDeleteRecurrence()
		{
			Connect();
			Filter("planning");
			var e = Editor;
			e.checkBoxCopyMoveEditor.Checked = true;
			// Copy to Team calendar leaves exactly one copy in that calendar. Moving 2 hours later
			// sets the start hour to 12. "To Date" then keeps the 12:00 time on the chosen day.
			Pick(e.comboBoxCopyMoveSelector, "Copy");
			Pick(e.comboBoxCopyMoveMethod, "To Calendar");
			e.comboBoxCopyMoveCalendarSelector.SelectedItem = e.comboBoxCopyMoveCalendarSelector.Items.Cast<CalendarListEntry>().Single(c => c.Summary == "Team calendar");
			Click(Main, "buttonApplyEditor_Click");
			Assert.Single(Find("New Year planning", "team.calendar@group.calendar.google.com"));

			Pick(e.comboBoxCopyMoveSelector, "Move");
			Pick(e.comboBoxCopyMoveMethod, "By Amount");
			e.numericUpDownStartTimePicker.Value = 2;
			Pick(e.comboBoxTimeTypePicker, "Hours");
			Pick(e.comboBoxEarlierLaterPicker, "Later");
			Filter("planning");
			Click(Main, "buttonApplyEditor_Click");
			Assert.Equal(12, Get("newyearplanning").Start.DateTime.Value.Hour);

			Pick(e.comboBoxCopyMoveMethod, "To Date");
			e.dateTimePickerStartTimeEditor.Value = new DateTime(2027, 1, 7);
			Filter("planning");
			Click(Main, "buttonApplyEditor_Click");
			Assert.Equal(new DateTime(2027, 1, 7, 12, 0, 0), Find("New Year planning").Single().Start.DateTime.Value);

			Click(Main, "buttonResetEditor_Click");
			// A weekly rule with COUNT=3 set on the recurrence editor turns the single event into
			// three instances.
			e.checkBoxRecurrenceEditor.Checked = true;
			Main.RecurrenceEditor = new RecurrenceEditor("RRULE:FREQ=WEEKLY;COUNT=3;BYDAY=TH", MonthRepeat.ByDayOfMonth);
			Filter("planning");
			Click(Main, "buttonApplyEditor_Click");
			Assert.Equal(3, Find("New Year planning").Count);

			Click(Main, "buttonResetEditor_Click");
			// Delete shows its confirmation first, which the stub answers, and then removes the
			// dentist event from the server.
			e.checkBoxDeleteEditor.Checked = true;
			Filter("dentist");
			Click(Main, "buttonApplyEditor_Click");
			Assert.Contains("You are about to delete events! Are you sure?", Dialogs.Messages);
			Assert.Empty(Find("Dentist"));
		}

		[Fact]
		public void BulkEdit_RecurringAsOneEvent_AndChangedElsewhereIsReported()
		{
			Connect();
			// With recurring events edited as one, the new location is written to the series id
			// teamstandup01.
			Settings.Instance.EditRecurringAsOneEvent = true;
			Filter("\"team standup\" -moved");
			Editor.checkBoxLocationEditor.Checked = true;
			Editor.waterMarkTextBoxLocationEditor.Text = "Room 7";
			Click(Main, "buttonApplyEditor_Click");
			Assert.Equal("Room 7", Get("teamstandup01").Location);

			Filter("dentist");
			// The dentist event is changed on the server after it was listed. Applying then logs
			// one error saying the event changed elsewhere and leaves the outside value in place.
			var elsewhere = Get("dentist1210");
			elsewhere.Location = "Changed elsewhere";
			GCalAPIHelper.Instance.UpdateEvent(elsewhere, "user@example.com");
			Click(Main, "buttonApplyEditor_Click");
			Assert.Equal(1, Logger.ErrorCount);
			Assert.Contains("changed outside of Bulk Edit Calendar Events", Logger.LogContents);
			Assert.Equal("Changed elsewhere", Get("dentist1210").Location);
		}

		[Fact]
		public void Creator_DatesRuleModelWeekCreateNumberedAndReset()
		{
			Connect();
			// "{i}" numbers the created events 1 to 3: one date is added directly and the "every
			// friday" rule with quantity 2 adds two more.
			Main.textBoxCreateTitle.Text = "Workshop {i}";
			Main.numericUpDownCreatorDuration.Value = 45;
			Main.dateTimePickerCreateDate.Value = new DateTime(2027, 2, 1, 9, 0, 0);
			Click(Main, "buttonCreateAdd_Click");
			Main.richTextBoxCreateRule.Text = "every friday";
			Main.numericUpDownCreatorRuleQuantity.Value = 2;
			Click(Main, "buttonExecuteRule_Click");
			Assert.Equal(3, Main.listBoxCreator.Items.Count);

			// The model week with Monday checked at 16:30, applied to the chosen week, yields a
			// single date: that week's Monday at 16:30.
			using (var week = new Bulk_Edit_Calendar_Events.ModelWeek())
			{
				F<CheckBox>(week, "checkBoxMonday").Checked = true;
				F<DateTimePicker>(week, "dateTimePickerNewTime").Value = new DateTime(2027, 1, 1, 16, 30, 0);
				Click(week, "buttonAddTimes_Click");
				F<DateTimePicker>(week, "dateTimePickerWeek").Value = new DateTime(2027, 3, 3);
				Click(week, "buttonAddWeek_Click");
				Click(week, "buttonClose_Click");
				Assert.Equal(new DateTime(2027, 3, 1, 16, 30, 0), week.ResultingEventDates.Single().DateTime);
			}

			Click(Main, "buttonCreateEvents_Click");
			var created = Find("Workshop");
			Assert.Equal(new[] { "Workshop 1", "Workshop 2", "Workshop 3" }, created.Select(c => c.Summary).OrderBy(s => s));
			// Every created event lasts the 45 minutes set in the creator.
			Assert.All(created, c => Assert.Equal(45, (c.End.DateTime.Value - c.Start.DateTime.Value).TotalMinutes));

			Click(Main, "buttonResetCreator_Click");
			Assert.Empty(Main.listBoxCreator.Items);
			Assert.Equal("", Main.textBoxCreateTitle.Text);
		}

		[Fact]
		public void RememberedTabValues_SavedOnCloseAndRestoredAtStart()
		{
			Connect();
			// With the three modal boxes on, closing the form saves the search, filter and editor
			// values.
			Main.checkBoxUseModalSearch.Checked = Main.checkBoxUseModalFilter.Checked = Main.checkBoxUseModalEditor.Checked = true;
			Main.textBoxSearchQuery.Text = "standup";
			Main.textBoxLocationFilter.Text = "room";
			Main.radioButtonOccurInRange.Checked = true;
			Editor.checkBoxCopyMoveEditor.Checked = Editor.checkBoxStartTimeEditorRetainEndTime.Checked = Editor.checkBoxDifferentEnd.Checked = true;
			Editor.comboBoxCopyMoveCalendarSelector.SelectedIndex = 0;
			Editor.checkBoxEditConferencing.Checked = true;
			Pick(Editor.comboBoxConferencingAddRemove, "Remove");
			Click(Main, "Main_FormClosing");

			// Settings are reloaded from disk, and a new Main must restore each saved value.
			Settings.ReadSettings();
			Main.Dispose();
			Main = NewMain();
			Assert.Equal("standup", Main.textBoxSearchQuery.Text);
			Assert.Equal("room", Main.textBoxLocationFilter.Text);
			Assert.True(Main.radioButtonOccurInRange.Checked);
			Assert.True(Editor.checkBoxStartTimeEditorRetainEndTime.Checked && Editor.checkBoxDifferentEnd.Checked && Editor.checkBoxEditConferencing.Checked);
			Assert.Equal("Remove", Editor.comboBoxConferencingAddRemove.SelectedItem);
			// The copy target is chosen once the calendars are listed.
			Click(Main, "buttonGetCalendars_Click");
			Assert.Equal("Team calendar", (Editor.comboBoxCopyMoveCalendarSelector.SelectedItem as CalendarListEntry).Summary);
		}

		[Fact]
		public void ExportLogEventsAndHelp_WriteTheirFiles()
		{
			Connect();
			Filter("dentist");
			Click(Main, "pictureBoxExportEvents_Click");
			// Max takes the last matching file name in string order. Only checked events are
			// exported, so the dentist id is present and the project review id is not.
			var json = File.ReadAllText(Directory.GetFiles(CommonBase.LogDirectory, "Exported Events*.json").Max());
			Assert.Contains("dentist1210", json);
			Assert.DoesNotContain("projectreview1215", json);

			Click(Main, "pictureBoxExportLog_Click");
			// The exported log contains the count line written by the search.
			Assert.Contains("Number of events found: 11", File.ReadAllText(Directory.GetFiles(CommonBase.LogDirectory, "Log (*.log").Max()));

			// Opening the PDF needs a desktop viewer; writing it is the program's part.
			try { Click(Main, "pictureBoxHelp_Click"); } catch (System.Reflection.TargetInvocationException) { }
			// Help.pdf is written to the user settings folder, and its content starts with the PDF
			// signature.
			Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(CommonBase.UserSettings, "Help.pdf")));
		}
	}
}
