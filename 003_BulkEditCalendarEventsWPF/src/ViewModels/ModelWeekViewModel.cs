using Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    /// <summary>
    /// A model week: times per weekday, repeated over a list of weeks that start on Sunday. On OK
    /// every week, weekday and time becomes one Occurrence in ResultingEventDates.
    /// </summary>
    public class ModelWeekViewModel : BaseViewModel
    {
        private readonly Dictionary<DayOfWeek, ObservableCollection<Time>> days =
            Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().ToDictionary(d => d, d => new ObservableCollection<Time>());

        public Func<Screenshot> TakeScreenshot { get; set; }
        public Action<BECEDialogResult> CloseDialog { get; set; }
        public List<Occurrence> ResultingEventDates { get; set; } = new List<Occurrence>();

        // The weekdays the next AddTimes adds to
        public bool Sunday { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }

        public DateTime NewTime { get; set; } = DateTime.Today.AddHours(9);
        public bool IsAllDay { get; set; }

        // Each day lists its all-day entry first, then its times in order
        public ObservableCollection<Time> SundayTimes => days[DayOfWeek.Sunday];
        public ObservableCollection<Time> MondayTimes => days[DayOfWeek.Monday];
        public ObservableCollection<Time> TuesdayTimes => days[DayOfWeek.Tuesday];
        public ObservableCollection<Time> WednesdayTimes => days[DayOfWeek.Wednesday];
        public ObservableCollection<Time> ThursdayTimes => days[DayOfWeek.Thursday];
        public ObservableCollection<Time> FridayTimes => days[DayOfWeek.Friday];
        public ObservableCollection<Time> SaturdayTimes => days[DayOfWeek.Saturday];

        public DateTime WeekDate { get; set; } = DateTime.Today;
        public ObservableCollection<Week> Weeks { get; } = new ObservableCollection<Week>();

        /// <summary>
        /// Adds NewTime (or an all-day entry) to each checked weekday. A day keeps at most one
        /// all-day entry and never the same time twice.
        /// </summary>
        public void AddTimes()
        {
            CommonBase.ModelWeekScreenshot = TakeScreenshot?.Invoke();
            bool[] checkedDays = { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday };
            foreach (DayOfWeek day in days.Keys.Where(d => checkedDays[(int)d]))
            {
                var times = days[day];
                if (IsAllDay ? times.Any(t => t.IsAllDay) : times.Any(t => !t.IsAllDay && t.DateTime.TimeOfDay == NewTime.TimeOfDay))
                    continue;

                times.Insert(IsAllDay ? 0 : times.Count(t => t.IsAllDay || t.DateTime.TimeOfDay < NewTime.TimeOfDay), new Time(NewTime, IsAllDay));
            }
        }

        public void RemoveTime(object time)
        {
            foreach (var times in days.Values)
                times.Remove(time as Time);
        }

        /// <summary>
        /// Adds the week (from its Sunday) that holds WeekDate, unless it is already listed.
        /// </summary>
        public void AddWeek()
        {
            CommonBase.ModelWeekScreenshot = TakeScreenshot?.Invoke();
            var week = new Week { StartDate = WeekDate.Date.AddDays(-(int)WeekDate.DayOfWeek) };
            if (!Weeks.Contains(week))
                Weeks.Add(week);
        }

        public void RemoveWeek(object week)
        {
            Weeks.Remove(week as Week);
        }

        /// <summary>
        /// E.g. a Tuesday 2:30 PM entry in the week of Sunday the 7th gives Tuesday the 9th at 14:30.
        /// </summary>
        public void Ok()
        {
            CommonBase.ModelWeekScreenshot = TakeScreenshot?.Invoke();
            foreach (Week week in Weeks)
                foreach (var day in days)
                    foreach (Time time in day.Value)
                        ResultingEventDates.Add(new Occurrence(week.StartDate.AddDays((int)day.Key).Add(new TimeSpan(time.DateTime.Hour, time.DateTime.Minute, 0)), time.IsAllDay));

            CloseDialog?.Invoke(BECEDialogResult.OK);
        }

        /// <summary>
        /// Supplied by the view: asks for an XML file to save to (true) or to open (false), and
        /// gives null when the user cancels.
        /// </summary>
        public Func<bool, Task<string>> ChooseXmlFile { get; set; }

        /// <summary>
        /// Writes the day lists in the classic program's model-week XML (time / all-day pairs).
        /// </summary>
        public async Task ExportModelWeek()
        {
            string path = await ChooseXmlFile(true);
            if (path == null)
                return;

            Base.ModelWeek.Times ToTimes(DayOfWeek day) => new Base.ModelWeek.Times { ArrayOfKeyValuePair = days[day].Select(t => new SerializableKeyValuePair<DateTime, bool>(t.DateTime, t.IsAllDay)).ToList() };
            try
            {
                FileUtils.SerializeXML(path, new Base.ModelWeek
                {
                    Sunday = ToTimes(DayOfWeek.Sunday), Monday = ToTimes(DayOfWeek.Monday), Tuesday = ToTimes(DayOfWeek.Tuesday), Wednesday = ToTimes(DayOfWeek.Wednesday),
                    Thursday = ToTimes(DayOfWeek.Thursday), Friday = ToTimes(DayOfWeek.Friday), Saturday = ToTimes(DayOfWeek.Saturday)
                });
                Logger.Log("Successfully exported a model week", nameof(ExportModelWeek), true);
            }
            catch (Exception ex)
            {
                Logger.Log("There was a problem exporting a model week: " + ex.Message + " (" + path + ")", nameof(ExportModelWeek), true);
            }
        }

        /// <summary>
        /// Replaces every day list with the file's entries, all-day first, then by time.
        /// </summary>
        public async Task ImportModelWeek()
        {
            string path = await ChooseXmlFile(false);
            if (path == null)
                return;

            try
            {
                Base.ModelWeek modelWeek = FileUtils.DeserializeXML<Base.ModelWeek>(path);
                Base.ModelWeek.Times[] weekTimes = { modelWeek.Sunday, modelWeek.Monday, modelWeek.Tuesday, modelWeek.Wednesday, modelWeek.Thursday, modelWeek.Friday, modelWeek.Saturday };
                foreach (var day in days)
                {
                    day.Value.Clear();
                    foreach (var pair in weekTimes[(int)day.Key].ArrayOfKeyValuePair.OrderBy(p => !p.Value).ThenBy(p => p.Key.TimeOfDay))
                        day.Value.Add(new Time(pair.Key, pair.Value));
                }
                Logger.Log("Successfully imported a model week", nameof(ImportModelWeek), true);
            }
            catch (Exception ex)
            {
                Logger.Log("There was a problem importing a model week: " + ex.Message + " (" + path + ")", nameof(ImportModelWeek), true);
            }
        }

        public void Cancel()
        {
            CloseDialog?.Invoke(BECEDialogResult.Cancel);
        }
    }
}
