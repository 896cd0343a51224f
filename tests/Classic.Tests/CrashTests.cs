/*
 * Calls the program's private thread-exception handler by reflection after seeding the logger with
 * one error and one failing event. It then takes the crash folder path from the last dialog
 * message and checks which files that folder holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Base;
using Bulk_Edit_Calendar_Events;
using Google.Apis.Calendar.v3.Data;
using Xunit;

namespace Classic.Tests
{
	public class CrashTests : ClassicTest
	{
		[Fact]
		public void UnhandledError_WritesTheCrashFolder()
		{
			// A search leaves a screenshot, a failed edit an error and a failing event.
			Connect();
			Logger.LogError("Could not edit: {0}", new InvalidOperationException("edit failed"), "Test");
			Logger.TroublesomeEvents.Add(new Event { Id = "bad", Summary = "Failing" });
			Dialogs.Answer = BECEDialogResult.OK;
			try
			{
				// The handler is a non-public static method on Program, so it is reached by
				// reflection with a null sender; its exception text, "crash test", is what
				// Exception.json must contain afterwards.
				typeof(Main).Assembly.GetType("Bulk_Edit_Calendar_Events.Program").GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("crash test")) });
			}
			finally
			{
				// Clearing in finally empties the logger's shared lists even if the handler
				// throws, so later tests do not inherit this error or event.
				Logger.Errors.Clear();
				Logger.TroublesomeEvents.Clear();
			}

			string message = Dialogs.Messages.Last();
			// 23 is the length of "Crash files located at ", so the substring is everything after
			// it, the folder path.
			string folder = message.Substring(message.IndexOf("Crash files located at ") + 23);
			// A name such as "Log (…)" is cut at " (" so it compares by its stem; Superset still
			// passes if the folder holds files beyond the eight expected.
			var files = Directory.GetFiles(folder).Select(Path.GetFileName).Select(n => n.Contains(" (") ? n.Substring(0, n.IndexOf(" (")) : n);
			Assert.Superset(new HashSet<string> { "Crash Report", "Errors", "Exception.json", "Failing events", "Log", "Search Screenshot", "Settings.xml", "ViewModels" }, new HashSet<string>(files));
			Assert.Contains("crash test", File.ReadAllText(Path.Combine(folder, "Exception.json")));
			Assert.Contains("Failing", File.ReadAllText(Directory.GetFiles(folder, "Failing events*").Single()));
		}
	}
}
