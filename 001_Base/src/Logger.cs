using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;

namespace Base
{
    /// <summary>
    /// The program's log. Every line of LogContents starts with "[timestamp]"; errors and warnings
    /// are wrapped in the markers listed in LogColors so the log boxes can color them. The per-run
    /// file at LogFilePath and the log boxes are refreshed by UpdateLogLocations, after every line
    /// when Settings.ContinuouslyLog is on.
    /// </summary>
    public static class Logger
    {
        private const string ErrorBegin = "[[!";
        private const string WarningBegin = "[[?";
        // Two characters: the log boxes color up to IndexOf(end) + 2.
        private const string ColorEnd = "]]";

        private static readonly object sync = new object();
        private static readonly StringBuilder logContents = new StringBuilder();
        private static int errorCount;
        private static int warningCount;

        public static string LogFilePath { get; set; }

        public static string LogContents
        {
            get
            {
                lock (sync)
                    return logContents.ToString();
            }
            set
            {
                lock (sync)
                {
                    logContents.Clear();
                    logContents.Append(value);
                }
            }
        }

        /// <summary>
        /// Trail of debug entries (file operations, analytics hits, flagged log lines) sent with
        /// the crash telemetry.
        /// </summary>
        public static List<string> DebugLog { get; } = new List<string>();

        public static List<Exception> Errors { get; } = new List<Exception>();

        public static List<Event> TroublesomeEvents { get; } = new List<Event>();

        public static int ErrorCount => errorCount;

        public static int WarningCount => warningCount;

        public static IEnumerable<(string begin, string end, Color color)> LogColors { get; } = new[]
        {
            (ErrorBegin, ColorEnd, Color.Red),
            (WarningBegin, ColorEnd, Color.Orange)
        };

        /// <summary>
        /// Raised with the whole log whenever the log locations are refreshed.
        /// </summary>
        public static Action<string> UpdateLogBox { get; set; }

        /// <summary>
        /// The callers name the third flag three ways; each means: also keep the line in DebugLog.
        /// </summary>
        public static void Log(string message, string callerMethodName = "", bool logToDebug = false, bool showInLog = false, bool isVerbose = false)
        {
            Write(message, callerMethodName, logToDebug || showInLog || isVerbose);
        }

        public static void LogWarning(string message, string callerMethodName = "", bool logToDebug = false)
        {
            Interlocked.Increment(ref warningCount);
            Write(WarningBegin + "WARNING: " + message + ColorEnd, callerMethodName, logToDebug);
        }

        /// <summary>
        /// formatProvider: also keep the line in DebugLog (the name its callers use).
        /// </summary>
        public static void LogError(string message, string callerMethodName = "", bool formatProvider = false)
        {
            Interlocked.Increment(ref errorCount);
            Write(ErrorBegin + "ERROR: " + message + ColorEnd, callerMethodName, formatProvider);
        }

        /// <summary>
        /// The exception's message goes in place of "{0}", else after the message; the exception
        /// is added to Errors.
        /// </summary>
        public static void LogError(string message, Exception ex, string callerMethodName = "", bool formatProvider = false)
        {
            lock (sync)
                Errors.Add(ex);
            LogError(message.Contains("{0}") ? message.Replace("{0}", ex?.Message) : message + ex?.Message, callerMethodName, formatProvider);
        }

        /// <summary>
        /// Adds an entry to DebugLog only; formatProvider stamps it with the time and the caller.
        /// </summary>
        public static void LogDebug(string message, string callerMethodName = "", bool formatProvider = true)
        {
            lock (sync)
                DebugLog.Add(formatProvider ? $"{Timestamp()} [{callerMethodName}] {message}" : message);
        }

        public static void ResetErrors()
        {
            lock (sync)
            {
                errorCount = 0;
                warningCount = 0;
                Errors.Clear();
                TroublesomeEvents.Clear();
            }
        }

        /// <summary>
        /// Writes the whole log to LogFilePath (when set) and hands it to UpdateLogBox.
        /// </summary>
        public static void UpdateLogLocations()
        {
            string contents = LogContents;
            if (!string.IsNullOrEmpty(LogFilePath))
            {
                FileUtils.Write(LogFilePath, contents);
            }
            UpdateLogBox?.Invoke(contents);
        }

        private static void Write(string text, string callerMethodName, bool keepInDebugLog)
        {
            string timestamp = Timestamp();
            lock (sync)
            {
                logContents.Append(timestamp).Append(' ').Append(text).Append(Environment.NewLine);
                if (keepInDebugLog)
                    DebugLog.Add($"{timestamp} [{callerMethodName}] {text}");
            }

            if (Settings.Instance.ContinuouslyLog)
                UpdateLogLocations();
        }

        private static string Timestamp()
        {
            return $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}]";
        }
    }
}
