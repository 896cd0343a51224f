/*
 * Builds a reusable weekly schedule of times per weekday and expands it over chosen weeks into
 * dated occurrences. Each weekday maps to a list of time entries whose bool marks an all-day
 * entry; every change to those lists goes through ReorderListsByTime and then SyncDayLists so the
 * list boxes mirror the data index by index. Weeks are kept as Sunday dates and shown through
 * SyncWeekList. Right-click removal relies on that index match between each box and its backing
 * list. Save and Close multiplies weeks by the day entries into ResultingEventDates, and the XML
 * import and export read and write the same per-day lists.
 */
using Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
    public partial class ModelWeek : Form
    {
        /// <summary>
        /// Sets up the empty schedule: one list for each of the seven DayOfWeek values, so later
        /// dictionary lookups by weekday always find a key.
        /// </summary>
        public ModelWeek()
        {
            InitializeComponent();
            // Filled only by buttonClose_Click, so it stays empty if the form is closed any other
            // way.
            ResultingEventDates = new List<Occurrence>();
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
                modelWeekDictionary.Add(dayOfWeek, new List<SerializableKeyValuePair<DateTime, bool>>());
            SyncDayLists();
            ReorderListsByTime();
        }

        /// <summary>
        /// Rebuilds all seven day boxes from the dictionary, clearing each first, so item N in a
        /// box is always entry N of that day's list.
        /// </summary>
        private void SyncDayLists()
        {
            foreach (var i in modelWeekDictionary)
            {
                // The dictionary is keyed by DayOfWeek, and each weekday is routed to its own box;
                // there is no default branch, so any other key would be skipped.
                switch ((DayOfWeek)i.Key)
                {
                    case DayOfWeek.Sunday:
                        AddItemsToList(listBoxSunday, i.Value, true);
                        break;
                    case DayOfWeek.Monday:
                        AddItemsToList(listBoxMonday, i.Value, true);
                        break;
                    case DayOfWeek.Tuesday:
                        AddItemsToList(listBoxTuesday, i.Value, true);
                        break;
                    case DayOfWeek.Wednesday:
                        AddItemsToList(listBoxWednesday, i.Value, true);
                        break;
                    case DayOfWeek.Thursday:
                        AddItemsToList(listBoxThursday, i.Value, true);
                        break;
                    case DayOfWeek.Friday:
                        AddItemsToList(listBoxFriday, i.Value, true);
                        break;
                    case DayOfWeek.Saturday:
                        AddItemsToList(listBoxSaturday, i.Value, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears and refills the weeks box in the order weeks were added, not sorted; each stored
        /// date is a Sunday, so its label spans that Sunday through the following Saturday.
        /// </summary>
        private void SyncWeekList()
        {
            listBoxWeeks.Items.Clear();
            foreach (DateTime i in weeks)
            {
                string weekStr = "Week of " + GetStartOfWeek(i).ToString("MMM d, yyyy", CultureInfo.InvariantCulture) + " - " + GetEndOfWeek(i).ToString("MMM d, yyyy", CultureInfo.InvariantCulture);
                listBoxWeeks.Items.Add(weekStr);
            }
        }

        /// <summary>
        /// Puts each day's entries in time-of-day order with the first all-day entry, if any, at
        /// the top.
        /// </summary>
        private void ReorderListsByTime()
        {
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Only the first all-day entry is pulled out; if an imported file holds more than
                // one, the rest are sorted by their stored time along with the timed entries.
                SerializableKeyValuePair<DateTime, bool> allDayTime = modelWeekDictionary[dayOfWeek].Where(p => p.Value).FirstOrDefault();
                if (allDayTime != null)
                {
                    modelWeekDictionary[dayOfWeek].Remove(allDayTime);
                    // OrderBy is stable, so entries with equal times keep their relative order;
                    // the list is replaced with a new one rather than sorted in place.
                    modelWeekDictionary[dayOfWeek] = modelWeekDictionary[dayOfWeek].OrderBy(p => p.Key.TimeOfDay).ToList();
                    modelWeekDictionary[dayOfWeek].Insert(0, allDayTime);
                }
                else
                    modelWeekDictionary[dayOfWeek] = modelWeekDictionary[dayOfWeek].OrderBy(p => p.Key.TimeOfDay).ToList();
            }
        }

        /// <summary>
        /// Maps a list box back to its backing list by control name and removes the same index;
        /// this only works because the boxes are rebuilt in the same order as their lists. A box
        /// name not listed here is ignored.
        /// </summary>
        private void RemoveItemFromListAndSync(ListBox list, int index)
        {
            switch (list.Name)
            {
                case nameof(listBoxSunday):
                    modelWeekDictionary[DayOfWeek.Sunday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxMonday):
                    modelWeekDictionary[DayOfWeek.Monday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxTuesday):
                    modelWeekDictionary[DayOfWeek.Tuesday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxWednesday):
                    modelWeekDictionary[DayOfWeek.Wednesday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxThursday):
                    modelWeekDictionary[DayOfWeek.Thursday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxFriday):
                    modelWeekDictionary[DayOfWeek.Friday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxSaturday):
                    modelWeekDictionary[DayOfWeek.Saturday].RemoveAt(index);
                    SyncDayLists();
                    break;
                case nameof(listBoxWeeks):
                    weeks.RemoveAt(index);
                    SyncWeekList();
                    break;
            }
        }

        /// <summary>
        /// Adds the picker time to every checked day, then reorders and refreshes; a screenshot of
        /// the form is stored first.
        /// </summary>
        private void buttonAddTimes_Click(object sender, EventArgs e)
        {
            CommonBase.ModelWeekScreenshot = Screenshot.TakeScreenshot(this);
            if (checkBoxSunday.Checked)
            {
                // With All Day checked, an entry is added only when the day has no all-day entry
                // yet, so each day gets at most one from this button; without it, a timed entry is
                // added only if none with the exact same TimeOfDay already exists.
                if(checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Sunday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Sunday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if(!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Sunday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Sunday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value ,false));
            }
            if (checkBoxMonday.Checked)
            {
                if (checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Monday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Monday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if (!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Monday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Monday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, false));
            }
            if (checkBoxTuesday.Checked)
            {
                if (checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Tuesday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Tuesday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if (!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Tuesday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Tuesday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, false));
            }
            if (checkBoxWednesday.Checked)
            {
                if (checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Wednesday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Wednesday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if (!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Wednesday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Wednesday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, false));
            }
            if (checkBoxThursday.Checked)
            {
                if (checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Thursday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Thursday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if (!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Thursday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Thursday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, false));
            }
            if (checkBoxFriday.Checked)
            {
                if (checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Friday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Friday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if (!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Friday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Friday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value ,false));
            }
            if (checkBoxSaturday.Checked)
            {
                if (checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Saturday].Where(p => p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Saturday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, true));
                else if (!checkBoxAllDay.Checked && modelWeekDictionary[DayOfWeek.Saturday].Where(p => p.Key.TimeOfDay == dateTimePickerNewTime.Value.TimeOfDay && !p.Value).FirstOrDefault() == null)
                    modelWeekDictionary[DayOfWeek.Saturday].Add(new SerializableKeyValuePair<DateTime, bool>(dateTimePickerNewTime.Value, false));
            }
            
            // Reordering must come before syncing so the boxes show the sorted order and stay
            // index-aligned for removal.
            ReorderListsByTime();
            SyncDayLists();
        }

        /// <summary>
        /// Appends one display string per entry, clearing first only when overwrite is true; timed
        /// entries use invariant 12-hour text, for example 14:05 becomes "2:05 PM".
        /// </summary>
        private void AddItemsToList(ListBox box, List<SerializableKeyValuePair<DateTime, bool>> items, bool overwrite = false)
        {
            if (overwrite) //Useful for a full refresh
                box.Items.Clear();
            foreach (var i in items)
            {
                if(i.Value)
                    box.Items.Add("All day");
                else
                    box.Items.Add(i.Key.ToString("h:mm tt", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Normalizes the picked date to its Sunday before checking for duplicates, so any two
        /// dates in the same week count as one week.
        /// </summary>
        private void buttonAddWeek_Click(object sender, EventArgs e)
        {
            CommonBase.ModelWeekScreenshot = Screenshot.TakeScreenshot(this);
            if (!weeks.Contains(GetStartOfWeek(dateTimePickerWeek.Value)))
            {
                weeks.Add(GetStartOfWeek(dateTimePickerWeek.Value));
                SyncWeekList();
            }
        }

        /// <summary>
        /// The time picker is disabled while All Day is checked, since all-day entries are
        /// displayed without a time.
        /// </summary>
        public void checkBoxAllDay_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerNewTime.Enabled = !checkBoxAllDay.Checked;
        }

        /// <summary>
        /// For every stored week and every weekday, turns each entry into a dated occurrence.
        /// Sunday is 0 and Saturday 6 in DayOfWeek, so adding that count to the week's Sunday gives
        /// the day's date; for example, a Tuesday 9:30 AM entry becomes the Sunday plus 2 days at
        /// 09:30:00.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            CommonBase.ModelWeekScreenshot = Screenshot.TakeScreenshot(this);
            foreach (DateTime i in weeks)
            {
                foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
                {
                    foreach (var j in modelWeekDictionary[dayOfWeek])
                    {
                        // Only the hour and minute of the stored time are kept; seconds become 0,
                        // and all-day entries still carry their picker time, with the bool passed
                        // alongside.
                        DateTime newDate = new DateTime(i.AddDays((int)dayOfWeek).Year, i.AddDays((int)dayOfWeek).Month, i.AddDays((int)dayOfWeek).Day, j.Key.Hour, j.Key.Minute, 0);
                        ResultingEventDates.Add(new Occurrence(newDate, j.Value));
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Steps back by the DayOfWeek number and drops the time; a Wednesday (3) goes back 3 days
        /// to Sunday, and a Sunday (0) stays put.
        /// </summary>
        private DateTime GetStartOfWeek(DateTime dateInWeek)
        {
            //Get Sunday of the week (Week start = Sunday)
            int diff = (int)dateInWeek.DayOfWeek - 0;
            return dateInWeek.AddDays(-1 * diff).Date;
        }

        /// <summary>
        /// The difference is zero or negative, so subtracting it moves forward; a Wednesday (3)
        /// gives -3 and moves 3 days ahead to Saturday.
        /// </summary>
        private DateTime GetEndOfWeek(DateTime dateInWeek)
        {
            //Get Saturday of the week (Week start = Sunday)
            int diff = (int)dateInWeek.DayOfWeek - 6;
            return dateInWeek.AddDays(-1 * diff).Date;
        }

        /// <summary>
        /// Read by the caller after the form closes; each occurrence pairs a date and time with the
        /// all-day flag.
        /// </summary>
        public List<Occurrence> ResultingEventDates { get; set; }

        /// <summary>
        /// Shared by all seven day boxes and the weeks box; a right-click over an item selects it
        /// and offers a Remove menu entry.
        /// </summary>
        private void listBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var listboxObj = sender as ListBox;
                var clickedIndex = listboxObj.IndexFromPoint(new Point(e.X, e.Y));
                // IndexFromPoint returns a negative value when the click is not over an item, so
                // nothing is shown then.
                if (clickedIndex < 0) return;
                listboxObj.SelectedIndex = clickedIndex;
                ContextMenu contextMenu = new ContextMenu();
                MenuItem menuItem = new MenuItem() { Text = "Remove" };
                // The handler captures the box and the index from this click, so it removes that
                // item when chosen.
                menuItem.Click += delegate (object s, EventArgs args) {
                    RemoveItemFromListAndSync(listboxObj, clickedIndex);
                };
                contextMenu.MenuItems.Add(menuItem);
                contextMenu.Show(listboxObj, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Writes the current day lists to a user-chosen XML file under the settings folder;
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void ExportModelWeek()
        {
            Logger.Log("Exporting a model week", nameof(ExportModelWeek), true);
            if(!Directory.Exists(exportDirectory))
            {
                FileUtils.CreateDirectory(exportDirectory);
            }
            var dialog = new SaveFileDialog();
            // The default file name carries a timestamp down to the second, so repeated exports
            // suggest distinct names.
            dialog.FileName = "Model Week (" + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + ").xml";
            dialog.InitialDirectory = exportDirectory;
            dialog.Filter = "XML Files (*.xml)|*.xml";
            var result = dialog.ShowDialog();
            if(result == DialogResult.OK)
            {
                try
                {
                    Base.ModelWeek modelWeek = new Base.ModelWeek()
                    {
                        Sunday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Sunday] },
                        Monday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Monday] },
                        Tuesday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Tuesday] },
                        Wednesday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Wednesday] },
                        Thursday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Thursday] },
                        Friday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Friday] },
                        Saturday = new Base.ModelWeek.Times() { ArrayOfKeyValuePair = modelWeekDictionary[DayOfWeek.Saturday] },
                    };
                    FileUtils.SerializeXML<Base.ModelWeek>(dialog.FileName, modelWeek);
                    Logger.Log("Successfully exported a model week", nameof(ExportModelWeek), true);
                }
                catch (Exception ex)
                {
                    CommonBase.ModelWeekScreenshot = Screenshot.TakeScreenshot(this);
                    Logger.Log("There was a problem exporting a model week: " + ex.Message + " (" + dialog.FileName + ")", nameof(ExportModelWeek), true);
                }
            }
        }

        /// <summary>
        /// Replaces each day's list with the contents of a chosen XML file, then reorders and
        /// refreshes the boxes; the week list is left unchanged.
        /// </summary>
        private void ImportModelWeek()
        {
            Logger.Log("Importing a model week", nameof(ImportModelWeek), true);
            if (!Directory.Exists(exportDirectory))
            {
                FileUtils.CreateDirectory(exportDirectory);
            }
            var dialog = new OpenFileDialog();
            dialog.InitialDirectory = exportDirectory;
            dialog.Filter = "XML Files (*.xml)|*.xml";
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    Base.ModelWeek modelWeek = FileUtils.DeserializeXML<Base.ModelWeek>(dialog.FileName);
                    // Days are replaced one at a time, so if reading a later day throws, the days
                    // assigned before it keep their imported lists while the boxes are not
                    // refreshed.
                    modelWeekDictionary[DayOfWeek.Sunday] = modelWeek.Sunday.ArrayOfKeyValuePair.ToList();
                    modelWeekDictionary[DayOfWeek.Monday] = modelWeek.Monday.ArrayOfKeyValuePair.ToList();
                    modelWeekDictionary[DayOfWeek.Tuesday] = modelWeek.Tuesday.ArrayOfKeyValuePair.ToList();
                    modelWeekDictionary[DayOfWeek.Wednesday] = modelWeek.Wednesday.ArrayOfKeyValuePair.ToList();
                    modelWeekDictionary[DayOfWeek.Thursday] = modelWeek.Thursday.ArrayOfKeyValuePair.ToList();
                    modelWeekDictionary[DayOfWeek.Friday] = modelWeek.Friday.ArrayOfKeyValuePair.ToList();
                    modelWeekDictionary[DayOfWeek.Saturday] = modelWeek.Saturday.ArrayOfKeyValuePair.ToList();
                    // Imported entries may be in any order, so they are sorted before display to
                    // keep box indexes matching the lists.
                    ReorderListsByTime();
                    SyncDayLists();
                    Logger.Log("Successfully imported a model week", nameof(ImportModelWeek), true);
                }
                catch (Exception ex)
                {
                    CommonBase.ModelWeekScreenshot = Screenshot.TakeScreenshot(this);
                    Logger.Log("There was a problem importing a model week: " + ex.Message + " (" + dialog.FileName + ")", nameof(ImportModelWeek), true);
                }
            }
        }

        /// <summary>
        /// Clicking the import icon only delegates to ImportModelWeek.
        /// </summary>
        private void pictureBoxImport_Click(object sender, EventArgs e)
        {
            ImportModelWeek();
        }

        /// <summary>
        /// Clicking the export icon only delegates to ExportModelWeek.
        /// </summary>
        private void pictureBoxExport_Click(object sender, EventArgs e)
        {
            ExportModelWeek();
        }
    }
}
