/*
 * Holds an editable copy of the application settings for the settings dialog. Each backing field
 * is seeded from Settings.Instance when the view model is built, and setters only raise change
 * notifications, so nothing reaches Settings.Instance until Save runs. The tooltip list is edited
 * in place by the add, remove and move methods, which refresh the computed preview and
 * remaining-choices properties. Save reports changed values to analytics, applies the theme,
 * copies every field back, persists and closes through CloseDialog; Cancel only closes, dropping
 * the edits. Other methods open external pages, check for updates or remove stored credentials and
 * restart.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Styling;
using Base;
using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Media;
using static Base.CommonBase;
using static Base.GoogleAnalytics;
using Settings = Base.Settings;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
	public class SettingsViewModel : BaseViewModel
	{
		#region Properties
		/// <summary>
		/// Created lazily by the ToolTipProperties getter and null until first read.
		/// </summary>
		private ObservableCollection<string> toolTipProperties;
		private string selectedToolTipProperty;
		/// <summary>
		/// Rebuilt on every read from a fixed sample event stamped with the current time, so the
		/// preview follows the present order of ToolTipProperties. Nothing raises its notification
		/// except the edit methods below.
		/// </summary>
		public string TestToolTip
		{
			get
			{
				Event testEvent = new Event
				{
					Summary = "Buy Groceries",
					Start = new EventDateTime {DateTime = DateTime.Now},
					Location = "Grocery Store",
					Description = "Buy groceries for this week",
					Id = "1234567890"
				};

				return testEvent.GetToolTip(ToolTipProperties);
			}
		}

		/// <summary>
		/// Computed fresh on each read as the fixed removable names minus those already chosen,
		/// keeping the fixed order. With Title and Id chosen it yields Date, Description, Location.
		/// Because it is not stored, its notification must be raised after the chosen list changes.
		/// </summary>
		public ObservableCollection<string> RemainingToolTipProperties
		{
			get
			{
				string[] removableProperties =
				{
					"Title",
					"Date",
					"Description",
					"Location",
					"Id"
				};

				return new ObservableCollection<string>(removableProperties.Except(ToolTipProperties));
			}
		}

		public ObservableCollection<string> ToolTipProperties
		{
			get
			{
				// The first read copies the saved list, so edits here leave
				// Settings.Instance.ToolTipVariables untouched until Save writes them back.
				if (toolTipProperties == null)
				{
					toolTipProperties = new ObservableCollection<string>(Settings.Instance.ToolTipVariables);
				}
				return toolTipProperties;
			}
			set
			{
				// Replacing the collection raises only its own notification; the preview and
				// remaining list are not refreshed.
				toolTipProperties = value;
				FirePropertyChanged("ToolTipProperties");
			}
		}

		public string SelectedToolTipProperty
		{
			get { return selectedToolTipProperty; }
			set
			{
				selectedToolTipProperty = value;
				FirePropertyChanged("SelectedToolTipProperty");
			}
		}

		#region Settings
		/// <summary>
		/// Each field below takes its starting value from Settings.Instance at construction, so a
		/// dialog opened later shows the last saved values.
		/// </summary>
		private bool useRegexForPatternReplace = Settings.Instance.UseRegexAsPatternReplace;
		public bool UseRegexForPatternReplace
		{
			get { return useRegexForPatternReplace; }
			set
			{
				useRegexForPatternReplace = value;
				FirePropertyChanged("UseRegexForPatternReplace");
			}
		}

		private bool continuouslyWriteLog = Settings.Instance.ContinuouslyLog;
		public bool ContinuouslyWriteLog
		{
			get { return continuouslyWriteLog; }
			set
			{
				continuouslyWriteLog = value;
				FirePropertyChanged("ContinuouslyWriteLog");
			}
		}

		private bool triggerDefaultButtonWithEnter = Settings.Instance.TriggerDefaultButtonWithEnter; 
		public bool TriggerDefaultButtonWithEnter
		{
			get { return triggerDefaultButtonWithEnter; }
			set
			{
				triggerDefaultButtonWithEnter = value;
				FirePropertyChanged("TriggerDefaultButtonWithEnter");
			}
		}

		private ApplicationTheme applicationTheme = Settings.Instance.ApplicationTheme;
		public ApplicationTheme ApplicationTheme
		{
			get { return applicationTheme; }
			set
			{
				applicationTheme = value;
				FirePropertyChanged("ApplicationTheme");
			}
		}

		private TimeZoneSource defaultTimeZoneSource = Settings.Instance.DefaultTimeZoneSource;
		public TimeZoneSource DefaultTimeZoneSource
		{
			get { return defaultTimeZoneSource; }
			set
			{
				defaultTimeZoneSource = value;
				FirePropertyChanged("DefaultTimeZoneSource");
			}
		}

		private CalendarAccessRole minCalendarAccess = Settings.Instance.MinCalendarAccess; 

		public CalendarAccessRole MinCalendarAccess
		{
			get { return minCalendarAccess; }
			set
			{
				minCalendarAccess = value;
				FirePropertyChanged("MinCalendarAccess");
			}
		}

		/// <summary>
		/// On Save this also sets the API helper's maximum backoff to the value times 1000, so 5
		/// gives 5000.
		/// </summary>
		private int retryTimes = Settings.Instance.MaxRetries; 
		public int RetryTimes
		{
			get { return retryTimes; }
			set
			{
				retryTimes = value;
				FirePropertyChanged("RetryTimes");
			}
		}

		private bool sendNotifications = Settings.Instance.SendNotifications; 
		public bool SendNotifications
		{
			get { return sendNotifications; }
			set
			{
				sendNotifications = value;
				FirePropertyChanged("SendNotifications");
			}
		}

		private bool clearEditorAfterEditing = Settings.Instance.ClearEditorAfterEditing; 
		public bool ClearEditorAfterEditing
		{
			get { return clearEditorAfterEditing; }
			set
			{
				clearEditorAfterEditing = value;
				FirePropertyChanged("ClearEditorAfterEditing");
			}
		}
		
		private bool editRecurringAsOneEvent = Settings.Instance.EditRecurringAsOneEvent; 
		public bool EditRecurringAsOneEvent
		{
			get { return editRecurringAsOneEvent; }
			set
			{
				editRecurringAsOneEvent = value;
				FirePropertyChanged("EditRecurringAsOneEvent");
			}
		}

		private bool moveDaysByBusinessDays = Settings.Instance.MoveDaysByBusinessDays; 
		public bool MoveDaysByBusinessDays
		{
			get { return moveDaysByBusinessDays; }
			set
			{
				moveDaysByBusinessDays = value;
				FirePropertyChanged("MoveDaysByBusinessDays");
			}
		}

		private bool adjustRecurrenceEndWithEventMove = Settings.Instance.AdjustRecurrenceEndWithEventMove; 
		public bool AdjustRecurrenceEndWithEventMove
		{
			get { return adjustRecurrenceEndWithEventMove; }
			set
			{
				adjustRecurrenceEndWithEventMove = value;
				FirePropertyChanged("AdjustRecurrenceEndWithEventMove");
			}
		}

		private bool showColorNames = Settings.Instance.ShowColorNames;
		public bool ShowColorNames
		{
			get { return showColorNames; }
			set
			{
				showColorNames = value;
				FirePropertyChanged("ShowColorNames");
			}
		}
		#endregion

		/// <summary>
		/// Must be assigned by the owning window before Save or Cancel runs, since both call Invoke
		/// on it directly and a null delegate throws.
		/// </summary>
		public Action<BECEDialogResult> CloseDialog { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Null or empty input is ignored; otherwise the item is appended at the end and both
		/// computed properties are refreshed.
		/// </summary>
		public void AddItemToToolTips(string itemToAdd)
		{
			if (!string.IsNullOrEmpty(itemToAdd))
			{
				ToolTipProperties.Add(itemToAdd);
				FirePropertyChanged("TestToolTip");
				FirePropertyChanged("RemainingToolTipProperties");
			}
		}

		/// <summary>
		/// Removes the first matching entry, which then reappears among the remaining choices once
		/// the notification is raised.
		/// </summary>
		public void RemoveToolTip()
		{
			if (!string.IsNullOrEmpty(SelectedToolTipProperty))
			{
				ToolTipProperties.Remove(SelectedToolTipProperty);
				FirePropertyChanged("TestToolTip");
				FirePropertyChanged("RemainingToolTipProperties");
			}
		}

		/// <summary>
		/// Shifts the selected item one place toward the front. With A, B, C and B selected, index
		/// 1 is removed and B is reinserted at 0, giving B, A, C; an item already first goes back
		/// to 0 and stays put.
		/// </summary>
		public void MoveToolTipUp()
		{
			if (!string.IsNullOrEmpty(SelectedToolTipProperty))
			{
				string removedString = SelectedToolTipProperty;
				int index = ToolTipProperties.IndexOf(SelectedToolTipProperty);
				ToolTipProperties.Remove(SelectedToolTipProperty);
				ToolTipProperties.Insert(index == 0 ? 0 : index - 1, removedString);
				// Reselects the moved item so the selection follows it and repeated moves act on
				// the same entry.
				SelectedToolTipProperty = removedString;
				// Only the order changed, so the remaining choices need no refresh.
				FirePropertyChanged("TestToolTip");
			}
		}

		public void MoveToolTipDown()
		{
			if (!string.IsNullOrEmpty(SelectedToolTipProperty))
			{
				string removedString = SelectedToolTipProperty;
				// The index is taken before removal, so afterwards the list is one shorter than
				// this index assumes.
				int index = ToolTipProperties.IndexOf(SelectedToolTipProperty);
				ToolTipProperties.Remove(SelectedToolTipProperty);
				// If the item was last, its old index now equals Count and it is appended back at
				// the end. Otherwise it goes one past its old slot: with A, B, C and B selected,
				// removal leaves A, C and B is inserted at 2, giving A, C, B.
				if (index >= ToolTipProperties.Count)
				{
					ToolTipProperties.Add(removedString);
				}
				else
				{
					ToolTipProperties.Insert(index + 1, removedString);
				}
				SelectedToolTipProperty = removedString;
				FirePropertyChanged("TestToolTip");
			}
		}

		/// <summary>
		/// Awaits the licensing server's version check; this view model's state is not touched.
		/// </summary>
		public async Task CheckForUpdate()
		{
			await LicensingServer.CheckForNewVersion();
		}

		/// <summary>
		/// Opens a mailto address through the cross-platform URL helper.
		/// </summary>
		public void ContactDeveloper()
		{
			Common.OpenURLForAnyPlatform("mailto:support@product-site.example");
		}

		public void BugReportOrFeatureRequest()
		{
			OpenSubmitReportDialog.Invoke(BugOrFeature.Bug, "", "", null);
		}

		/// <summary>
		/// Does nothing when the credentials directory is absent. Otherwise the directory and all
		/// its contents are deleted, a new copy of the current executable is started and, under a
		/// classic desktop lifetime, this instance shuts down.
		/// </summary>
		public async Task DisconnectGoogleAccount()
		{
			if (Directory.Exists(CredentialsDirectory))
			{
				Directory.Delete(CredentialsDirectory, true);
				// Awaited so the message is dismissed before the new process starts.
				await CommonBase.DialogManager.Show("Account successfully disconnected. The program will now restart in order to put these changes into effect");
				Process.Start(Process.GetCurrentProcess().MainModule.FileName);
				IApplicationLifetime cdesktop = Application.Current.ApplicationLifetime;
				if (cdesktop is IClassicDesktopStyleApplicationLifetime desktopLifetime)
				{
					desktopLifetime.Shutdown();
				}
			}
		}

		/// <summary>
		/// Opens an external web form through the same cross-platform helper.
		/// </summary>
		public void ContactFreelance()
		{
			Common.OpenURLForAnyPlatform("https://docs.google.com/forms/d/e/FORM_ID/viewform?usp=sf_link");
		}

		public void OpenWebsite()
		{
			Common.OpenURLForAnyPlatform("http://product-site.example");
		}

		public void OpenDevelopmentBoard()
		{
			Common.OpenURLForAnyPlatform("https://trello.com/b/BOARD_ID/development-board");
		}

		/// <summary>
		/// Order matters. DoAnalytics and the theme check compare against Settings.Instance, so
		/// they must run before the values below overwrite it. The new theme is stored before the
		/// theme handlers run, because they read it from Settings.Instance.
		/// </summary>
		public void Save()
		{
			Logger.Log("Saving settings...", "SaveSettings", true);

			DoAnalytics();

			// The handlers run only when the theme actually differs, so saving with an unchanged
			// theme invokes none of them.
			if (Settings.Instance.ApplicationTheme != ApplicationTheme)
			{
				Settings.Instance.ApplicationTheme = ApplicationTheme;
				ThemeManager.OnThemeUpdated?.Invoke();
			}

			// ToList stores a separate copy, so later changes to the dialog's collection do not
			// alter the saved list.
			Settings.Instance.ToolTipVariables = ToolTipProperties.ToList();
			Settings.Instance.SendNotifications = SendNotifications;
			Settings.Instance.ClearEditorAfterEditing = ClearEditorAfterEditing;
			Settings.Instance.ContinuouslyLog = ContinuouslyWriteLog;
			Settings.Instance.EditRecurringAsOneEvent = EditRecurringAsOneEvent;
			Settings.Instance.ApplicationTheme = ApplicationTheme;
			Settings.Instance.DefaultTimeZoneSource = DefaultTimeZoneSource;
			Settings.Instance.MinCalendarAccess = MinCalendarAccess;
			Settings.Instance.MoveDaysByBusinessDays = MoveDaysByBusinessDays;
			Settings.Instance.UseRegexAsPatternReplace = UseRegexForPatternReplace;
			Settings.Instance.TriggerDefaultButtonWithEnter = TriggerDefaultButtonWithEnter;
			Settings.Instance.MaxRetries = RetryTimes;
			// Derived from the retry count as at start-up, so 5 retries gives a limit of 5000.
			GCalAPIHelper.Instance.MaximumBackoffDuration = Settings.Instance.MaxRetries * 1000;
			Settings.Instance.AdjustRecurrenceEndWithEventMove = AdjustRecurrenceEndWithEventMove;
			Settings.Instance.ShowColorNames = ShowColorNames;
			// Persists the updated instance before the dialog closes with Accept.
			Settings.SaveSettings();
			CloseDialog.Invoke(BECEDialogResult.Accept);
		}

		public void Cancel()
		{
			// Closes without copying anything back, so every edited field is discarded along with
			// this view model.
			CloseDialog.Invoke(BECEDialogResult.Close);
		}

		/// <summary>
		/// Sends one SETTING_CHANGED event for each setting whose dialog value differs from the
		/// stored one, carrying the new value. The tooltip lists are compared as comma-joined
		/// strings, so a pure reorder such as A, B to B, A also counts as a change.
		/// </summary>
		private void DoAnalytics()
		{
			string originalToolTip = string.Join(", ", Settings.Instance.ToolTipVariables);
			string newToolTip = string.Join(", ", ToolTipProperties.Cast<string>());
			if (originalToolTip != newToolTip) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_Tooltip", newToolTip);
			if (Settings.Instance.SendNotifications != SendNotifications) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_SendNotifications", SendNotifications);
			if (Settings.Instance.ClearEditorAfterEditing != ClearEditorAfterEditing) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ClearEditor", ClearEditorAfterEditing);
			if (Settings.Instance.ContinuouslyLog != ContinuouslyWriteLog) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ContinuouslyLog", ContinuouslyWriteLog);
			if (Settings.Instance.EditRecurringAsOneEvent != EditRecurringAsOneEvent) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_EditRecurringAsOne", EditRecurringAsOneEvent);
			if (Settings.Instance.ApplicationTheme != ApplicationTheme) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ApplicationTheme", ApplicationTheme);
			if (Settings.Instance.DefaultTimeZoneSource != DefaultTimeZoneSource) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_TimeZoneSource", DefaultTimeZoneSource);
			if (Settings.Instance.MinCalendarAccess != MinCalendarAccess) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_CalAccessRole", MinCalendarAccess);
			if (Settings.Instance.MoveDaysByBusinessDays != MoveDaysByBusinessDays) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_MoveByBusinessDays", MoveDaysByBusinessDays);
			if (Settings.Instance.UseRegexAsPatternReplace != UseRegexForPatternReplace) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_UseRegex", UseRegexForPatternReplace);
			if (Settings.Instance.TriggerDefaultButtonWithEnter != TriggerDefaultButtonWithEnter) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_TriggerWithEnter", TriggerDefaultButtonWithEnter);
			if (Settings.Instance.MaxRetries != RetryTimes) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_RetryMaxRetries", RetryTimes);
			if (Settings.Instance.AdjustRecurrenceEndWithEventMove != AdjustRecurrenceEndWithEventMove) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_AdjustRecurrenceEnd", AdjustRecurrenceEndWithEventMove);
			if (Settings.Instance.ShowColorNames != ShowColorNames) Event(TrackCategories.SETTING_CHANGED, "SettingChanged_ShowColorNames", ShowColorNames);
		}
		#endregion
	}
}
