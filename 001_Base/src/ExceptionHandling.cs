/*
 * Records an exception, saves crash files about it, and can offer the user a way to report it.
 * DumpException runs the steps in a fixed order: analytics events, a log entry with the full
 * details, telemetry sent and awaited, then DumpFiles writes the crash folder, and only then is
 * the dialog shown. DumpAuthFailedException passes its exception's inner exception, when there is
 * one, through the same path with its own message and an auth-failure flag. GetExceptionDetails
 * builds the text used both for the log entry and for the crash report.
 */
using Google;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Base
{
	public static class ExceptionHandling
	{
		/// <summary>
		///     Returns the file path of the dump crash folder
		/// </summary>
		/// <param name="ex"></param>
		public static async Task<string> DumpAuthFailedException(AuthorizationFailedException ex, bool showMessageDialog = true, bool isCrashing = false)
		{
			// The wrapped cause is reported when one exists, otherwise the authorization exception
			// itself; the message lambda receives that exception and the crash folder path.
			return await DumpException(ex.InnerException ?? ex,
									   showMessageDialog,
									   (exception, crashFiles) =>
										   $"Error authorizing with Google. Please contact the developer and relay this information: \n\nMessage: {exception.Message}\n\nCrash files located at {crashFiles}",
									   isCrashing,
									   true).ConfigureAwait(false);
		}

		/// <summary>
		///     Returns the file path of the dump crash folder
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="altMessage">
		///     An alternate message to show from the default dialog message. This can be used to show a message
		///     without showing the entire specific exception text unless you call ex.Message
		/// </param>
		public static async Task<string> DumpException(Exception ex, bool showMessageDialog = true, Func<Exception, string, string> altMessage = null, bool isCrashing = false, bool authFailure = false)
		{
			// ex?.Message lets a null exception still record an analytics error with an empty
			// message.
			GoogleAnalytics.Event(TrackCategories.Error, "UnhandledException");
			GoogleAnalytics.Error(ex?.Message);

			// The details are logged before the telemetry below reads Logger.LogContents.
			Logger.Log(GetExceptionDetails(ex), callerMethodName: "DumpException", logToDebug: false);

			// Record telemetry
			var telemetry = new ExceptionTelemetry(ex, Logger.LogContents)
							{
								Data =
								{
									["isCrashing"] = isCrashing
								}
							};

			// The flag is added only on the auth path, so other reports carry just "isCrashing"
			// plus what the telemetry constructor fills in.
			if (authFailure)
			{
				telemetry.Data["authFailure"] = true;
			}

			// Send catches every error inside its own task, so a telemetry failure does not stop
			// the crash files from being written.
			await telemetry.Send().ConfigureAwait(false);

			// The crash folder is written before any dialog is shown, so its path can be put into
			// the message.
			string crashPath = DumpFiles("CRASH FILES", ex);

			if (showMessageDialog)
			{
				// Without a dialog manager the exception is thrown again instead of the path being
				// returned, even though the crash files already exist.
				if(CommonBase.DialogManager == null)
				{
					throw ex;
				}

				// A custom message gets both the exception and the crash folder path; the default
				// message embeds them itself.
				string message = altMessage != null
									 ? altMessage(ex, crashPath)
									 : $"There was an unhandled exception. Please contact the developer and relay this information: \n\nMessage: {ex?.Message}\n\nCrash files located at {crashPath}";

				var result =
					await CommonBase.DialogManager.Show("Error Encountered", message, "Send Files to Developer", BECEDialogResult.SendFiles, "Ok",BECEDialogResult.OK).ConfigureAwait(false);

				if (result == BECEDialogResult.SendFiles)
				{
					// The report dialog opens only if the user chose to send files and a handler
					// is set; it gets the crash folder as the attachment location.
					CommonBase.OpenSubmitReportDialog?.Invoke(BugOrFeature.Bug, "", crashPath, ex);
				}
			}

			// The same folder path is returned whether or not a dialog was shown.
			return crashPath;
		}

		public static string DumpFiles(string folderNamePrefix, Exception ex = null)
		{
			// Timestamps are precise to the second, so two dumps with the same prefix in the same
			// second share a folder. Append then adds to the existing log files, while Write
			// replaces the others.
			string formattedTime = $"({DateTime.Now:yyyy.MM.dd.HH.mm.ss})";

			string crashPath = Path.Combine(CommonBase.LogDirectory, folderNamePrefix + " " + formattedTime);

			FileUtils.CreateDirectory(crashPath);

			// The crash report and Exception.json are written only when an exception is given; the
			// other files are written in either case.
			if (ex != null)
			{
				string crashReport = string.Join("\n",
												 GetExceptionDetails(ex),
												 "PROGRAM INFORMATION:",
												 $"\tVersion: {CommonBase.ApplicationVersion}",
												 "",
												 "SYSTEM INFORMATION:",
												 "\tOS version: " + UniqueIdentifier.GetOSFriendlyName(),
												 "\tLog Path: " + CommonBase.LogDirectory);

				FileUtils.Append(Path.Combine(crashPath, "Crash Report " + formattedTime + ".log"), crashReport);

				new SerializableException(ex).WriteToFile(Path.Combine(crashPath, "Exception.json"));
			}

			FileUtils.Append(Path.Combine(crashPath, "Log " + formattedTime + ".log"), Logger.LogContents);

			// The errors and failing-events files are created only when those lists have entries.
			if (Logger.Errors.Count > 0)
			{
				FileUtils.Write(Path.Combine(crashPath, "Errors " + formattedTime + ".json"), Serialize.SerializeObject(Logger.Errors));
			}

			if (Logger.TroublesomeEvents.Count > 0)
			{
				FileUtils.Write(Path.Combine(crashPath, "Failing events " + formattedTime + ".json"), Serialize.SerializeObject(Logger.TroublesomeEvents));
			}

			// Each screenshot is saved only if its image is set, so missing screens leave no file
			// behind.
			string searchPath = Path.Combine(crashPath, "Search Screenshot " + formattedTime + ".png");
			CommonBase.SearchScreenshot?.Save(searchPath);
			string filterPath = Path.Combine(crashPath, "Filter Screenshot " + formattedTime + ".png");
			CommonBase.FilterScreenshot?.Save(filterPath);
			string editPath = Path.Combine(crashPath, "Editor Screenshot " + formattedTime + ".png");
			CommonBase.EditorScreenshot?.Save(editPath);
			string createPath = Path.Combine(crashPath, "Creator Screenshot " + formattedTime + ".png");
			CommonBase.CreatorScreenshot?.Save(createPath);
			string weekScreenPath = Path.Combine(crashPath, "Model Week Screenshot " + formattedTime + ".png");
			CommonBase.ModelWeekScreenshot?.Save(weekScreenPath);
			string recurrEditorPath = Path.Combine(crashPath, "Recurrence Editor Screenshot " + formattedTime + ".png");
			CommonBase.RecurrenceEditorScreenshot?.Save(recurrEditorPath);

			// The view models are joined through their string form under one heading each.
			string viewModels = "SEARCH:\n" + CommonBase.SearchTabVM

								+ "\n\nFILTER:\n" + CommonBase.FilterTabVM

								+ "\n\nEDITOR:\n" + CommonBase.EditorTabVM

								+ "\n\nCREATOR:\n" + CommonBase.CreatorTabVM;

			FileUtils.Write(Path.Combine(crashPath, "ViewModels " + formattedTime + ".log"), viewModels);

			string settingsPath = Path.Combine(crashPath, "Settings.xml");

			// The copy overwrites any Settings.xml already in the folder, and it throws if the
			// source settings file does not exist.
			File.Copy(Path.Combine(CommonBase.UserSettings, "Settings.xml"), settingsPath, true);

			return crashPath;
		}

		/// <summary>
		/// A null exception gives the text "null". Google API errors also get their status code and
		/// error object. For an AggregateException, each direct inner exception is listed;
		/// otherwise only the single InnerException is listed, and deeper chains are not followed.
		/// </summary>
		public static string GetExceptionDetails(Exception ex)
		{
			var exText = new StringBuilder();

			if (ex == null)
			{
				exText.Append("null");
			}
			else
			{
				exText.Append($"EXCEPTION ({ex.GetType()}): {ex.Message}\n\n");

				if (ex is GoogleApiException apiException)
				{
					exText.Append($"GOOGLE EXCEPTION STATUS CODE: {apiException.HttpStatusCode}\n\n");
					exText.Append($"GOOGLE EXCEPTION ERROR: {apiException.Error}\n\n");
				}

				exText.Append(ex.StackTrace + "\n\n");

				if (ex is AggregateException agg)
				{
					foreach (var inner in agg.InnerExceptions)
					{
						exText.Append($"INNER EXCEPTION ({inner.GetType()}): {inner.Message}\n\n");
						exText.Append(inner.StackTrace + "\n\n");
					}
				}
				else if (ex.InnerException != null)
				{
					exText.Append($"INNER EXCEPTION ({ex.InnerException.GetType()}): {ex.InnerException.Message}\n\n");
					exText.Append(ex.InnerException.StackTrace + "\n\n");
				}
			}

			return exText.ToString();
		}
	}
}
