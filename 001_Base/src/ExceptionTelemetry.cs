/*
 * Builds a JSON telemetry record for an exception and posts it to a fixed web endpoint. The
 * constructor takes message, type and stack trace from the exception's inner exception when there
 * is one. It fills Data with version, OS, identifier, UI mode, debug log, errors and tab view
 * models. Send serializes the whole object, including Exception and LogContents, on a background
 * task.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Base
{
	public class ExceptionTelemetry
	{
		private const string ExceptionDatabase = "https://script.google.com/macros/s/YOUR_SCRIPT_ID/exec";

		public ExceptionTelemetry() { }

		public ExceptionTelemetry(Exception exception)
		{
			if (exception != null)
			{
				// Only one level is unwrapped: the inner exception when present, otherwise the
				// exception itself.
				var innermost = exception.InnerException ?? exception;

				ExceptionMessage = innermost.Message;
				ExceptionType = innermost.GetType().ToString();
				ExceptionStackTrace = innermost.StackTrace;
			}
			Exception = exception;

			// TrySetValue evaluates each getter inside a try, so a value that throws is skipped
			// rather than stopping construction.
			Data.TrySetValue("version", () => CommonBase.ApplicationVersion);
			Data.TrySetValue("os", () => UniqueIdentifier.GetOSFriendlyName());
			Data.TrySetValue("id", () => UniqueIdentifier.GetUniqueIdentifier());
			Data.TrySetValue("newUI", () => CommonBase.IsNewUI);

			// The "debug" and "errors" keys appear only when those logs have entries.
			if (Logger.DebugLog.Count > 0)
			{
				Data.TrySetValue("debug", () => string.Join("\n", Logger.DebugLog));
			}

			if (Logger.Errors.Count > 0)
			{
				Data.TrySetValue("errors", () => Logger.Errors);
			}

			Data.TrySetValue("searchVM", () => CommonBase.SearchTabVM);
			Data.TrySetValue("filterVM", () => CommonBase.FilterTabVM);
			Data.TrySetValue("editorVM", () => CommonBase.EditorTabVM);
			Data.TrySetValue("creatorVM", () => CommonBase.CreatorTabVM);
		}

		/// <summary>
		/// The other constructor runs first, then the log text is attached.
		/// </summary>
		public ExceptionTelemetry(Exception exception, string logContents) : this(exception)
		{
			LogContents = logContents;
		}

		public string ExceptionMessage { get; set; }
		public string ExceptionType { get; set; }
		public string ExceptionStackTrace { get; set; }
		public Dictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
		public Exception Exception { get; set; }
		public string LogContents { get; set; }

		public async Task Send()
		{
			// The synchronous web request runs on a thread pool task, so awaiting callers are not
			// blocked; every exception is swallowed, and the response body is read and then
			// ignored.
			await Task.Run(() =>
						   {
							   try
							   {
								   var request = (HttpWebRequest)WebRequest.Create(ServiceAddress.Resolve(ExceptionDatabase));
								   request.ContentType = "application/json";
								   request.Method = "POST";

								   using (var streamWriter = new StreamWriter(request.GetRequestStream()))
								   {
									   streamWriter.Write(JsonConvert.SerializeObject(this));
								   }

								   var httpResponse = (HttpWebResponse)request.GetResponse();
								   using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
								   {
									   var result = streamReader.ReadToEnd();
								   }
							   }
							   catch
							   {
								   // silent
							   }
						   }).ConfigureAwait(false);
		}
	}
}
