/*
 * Holds application-wide state and helpers: the settings, log and credentials folder paths, chosen
 * by platform, plus hooks that the UI layer assigns for dialogs, reports, announcements and
 * updates. It also caches a one-time connectivity check. KeywordMatch splits a search-style
 * keyword string into quoted phrases, dash-negated terms and plain words, then tests a text
 * against them. GetUserDataString builds a diagnostic text block from system identifiers, the
 * version and an optional exception. The two DoWithExponentialBackoff overloads retry a delegate
 * with a pause between attempts, either a set number of times or without end when retries is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace Base
{
    public static class CommonBase
    {
        /// <summary>
        /// Also names the settings folder, so changing it changes where UserSettings, LogDirectory
        /// and CredentialsDirectory point.
        /// </summary>
        public const string ApplicationName = "Bulk Edit Calendar Events";

        /// <summary>
        /// Null means not yet checked. After the first read of HasValidInternetConnection it holds
        /// that result for the rest of the process.
        /// </summary>
        private static bool? hasInternetConnection = null;

        public static VersionInfo ApplicationVersion = new VersionInfo("6.1");

        public static string UserSettings
        {
            get
            {
                // Windows uses the roaming application data folder. Every other OS gets a
                // macOS-style path under HOME.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationName);
                }
                else
                {
                    // If HOME is unset, Path.Combine receives null and throws
                    // ArgumentNullException.
                    return Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Library", "Application Support", ApplicationName);
                }
            }
        }

        /// <summary>
        /// Static field initializers run once, when the type is first used, so these paths are
        /// fixed from UserSettings at that moment.
        /// </summary>
        public static string LogDirectory = Path.Combine(UserSettings, "Log Files");
        public static string CredentialsDirectory = Path.Combine(UserSettings, "Credentials");

        /// <summary>
        /// Assigned by the host UI. CreatorRuleHelper.ProcessRule calls Show on it, so it must be
        /// set before any rule is processed.
        /// </summary>
        public static IDialogManager DialogManager { get; set; }
        /// <summary>
        /// These delegate hooks stay null until the UI assigns them, and invoking an unassigned one
        /// throws NullReferenceException.
        /// </summary>
        public static Action<BugOrFeature, string, string, Exception> OpenSubmitReportDialog { get; set; }

        public static Action<AnnouncementArgs> ShowAnnouncement { get; set; }
        public static Action<string> RunUpdater { get; set; }

        /// <summary>
        /// Opens a read stream to an address returned by ServiceAddress.Resolve. A successful open
        /// is enough to record true, and any exception (DNS, timeout, HTTP error) records false.
        /// The result is kept for the process lifetime, so later changes in connectivity are not
        /// seen.
        /// </summary>
        public static bool HasValidInternetConnection
        {
            get
            {
                if (hasInternetConnection == null)
                {
                    try
                    {
                        using (var client = new WebClient())
                        using (var stream = client.OpenRead(ServiceAddress.Resolve("http://calendar.google.com")))
                            hasInternetConnection = true;
                    }
                    catch
                    {
                        hasInternetConnection = false;
                    }
                }
                // The cache field is set on both paths above, so Value never throws here.
                return hasInternetConnection.Value;
            }
        }

        public static bool IsNewUI { get; set; }

        public static IScreenshot SearchScreenshot { get; set; }

        public static IScreenshot FilterScreenshot { get; set; }

        public static IScreenshot EditorScreenshot { get; set; }

        public static IScreenshot CreatorScreenshot { get; set; }

        public static IScreenshot ModelWeekScreenshot { get; set; }

        public static IScreenshot RecurrenceEditorScreenshot { get; set; }

        public static string SearchTabVM { get; set; }

        public static string FilterTabVM { get; set; }

        public static string EditorTabVM { get; set; }

        public static string CreatorTabVM { get; set; }

        /// <summary>
        /// Returns true only when all three folders already existed. Otherwise it creates the
        /// missing ones through FileUtils and returns false, so false means they had to be created,
        /// not that creation failed. UserSettings is created first because the other two folders
        /// live inside it.
        /// </summary>
        public static bool CheckRequiredDirectoriesExist()
        {
            if (Directory.Exists(UserSettings) && Directory.Exists(LogDirectory) && Directory.Exists(CredentialsDirectory))
                return true;

            if (!Directory.Exists(UserSettings))
            {
                FileUtils.CreateDirectory(UserSettings);
            }

            if (!Directory.Exists(LogDirectory))
            {
                FileUtils.CreateDirectory(LogDirectory);
            }

            if (!Directory.Exists(CredentialsDirectory))
            {
                FileUtils.CreateDirectory(CredentialsDirectory);
            }

            return false;
        }

        /// <summary>
        /// Returns false when either argument is blank. Otherwise the text matches when it contains
        /// no negated quoted phrase, every quoted phrase, no dash-prefixed word, and at least one
        /// plain word or phrase. All tests use case-sensitive string.Contains. Example: keywords
        /// "team sync" -draft review notes against team sync review requires 'team sync', excludes
        /// 'draft' and accepts 'review' or 'notes'. The text passes every test, so it matches.
        /// </summary>
        public static bool KeywordMatch(string stringToMatch, string keywordString)
        {
            var isMatch = true;

            if (string.IsNullOrWhiteSpace(stringToMatch) || string.IsNullOrWhiteSpace(keywordString))
                return false;

            var notContainsMatches = new List<string>();
            var containsAllMatches = new List<string>();
            var doesNotContainAllMatches = new List<string>();
            var containsAMatch = new List<string>();

            // The pattern matches a single- or double-quoted phrase and allows backslash-escaped
            // characters inside. NextMatch walks the matches of the original string, so the
            // Replace calls below only affect what the later regex passes see.
            var hasKeywordPattern = Regex.Match(keywordString, @"([""'])(?:(?=(\\?))\2.)*?\1");
            while (hasKeywordPattern.Success)
            {
                // A phrase counts as excluded when a dash sits directly before its opening quote
                // anywhere in the string. The dash and the phrase are both removed.
                var hasNegation = Regex.Match(keywordString, "-" + Regex.Escape(hasKeywordPattern.Value));
                if (hasNegation.Success)
                {
                    // Substring drops the surrounding quotes and Trim removes edge spaces, so "old
                    // plan" is stored as old plan.
                    notContainsMatches.Add(hasKeywordPattern.Value.Substring(1, hasKeywordPattern.Value.Length - 2).Trim());

                    keywordString = keywordString.Replace(hasNegation.Value, "");

                    hasKeywordPattern = hasKeywordPattern.NextMatch();
                }
                else
                {
                    containsAllMatches.Add(hasKeywordPattern.Value.Substring(1, hasKeywordPattern.Value.Length - 2).Trim());
                    keywordString = keywordString.Replace(hasKeywordPattern.Value, "");

                    hasKeywordPattern = hasKeywordPattern.NextMatch();
                }
            }

            //remove phrases
            keywordString = Regex.Replace(keywordString, @"([""'])(?:(?=(\\?))\2.)*?\1", "");

            // A dash-prefixed word standing alone; lookarounds leave the surrounding spaces for the next word.
            var listforIndividualMatches = Regex.Match(keywordString, @"(?<=\s|^)-\w+(?=\s|$)");
            while (listforIndividualMatches.Success)
            {
                // The word class excludes the dash, so this Replace removes only the leading dash;
                // -draft is stored as draft.
                doesNotContainAllMatches.Add(listforIndividualMatches.Value.Replace("-", "").Trim());
                keywordString = keywordString.Replace(listforIndividualMatches.Value, "");
                listforIndividualMatches = listforIndividualMatches.NextMatch();
            }

            //remove negations
            keywordString = Regex.Replace(keywordString, @"(?<=\s|^)-\w+(?=\s|$)", "");

            // What remains is split on whitespace into plain words, and the text needs to contain
            // just one of them.
            var otherOptions = Regex.Match(keywordString, @"(?<=\s|^)\S+(?=\s|$)");
            while (otherOptions.Success)
            {
                containsAMatch.Add(otherOptions.Value.Trim());
                keywordString = keywordString.Replace(otherOptions.Value, "");
                otherOptions = otherOptions.NextMatch();
            }

            // Quoted phrases join the any-of list. A query made only of phrases therefore still
            // passes the final any-of test once every phrase has been found.
            containsAMatch.AddRange(containsAllMatches);

            // The checks run in a fixed order: excluded phrases, required phrases, excluded words,
            // then any-of. The first failure returns false.
            if (notContainsMatches.Count > 0 && notContainsMatches.Find(p => stringToMatch.Contains(p)) != null)
            {
                isMatch = false;
                return isMatch;
            }

            foreach (var match in containsAllMatches)
            {
                if (!stringToMatch.Contains(match))
                {
                    isMatch = false;
                    return isMatch;
                }
            }

            if (doesNotContainAllMatches.Find(p => stringToMatch.Contains(p)) != null)
            {
                isMatch = false;
                return isMatch;
            }

            // An empty any-of list skips this test. A query made only of negations therefore
            // matches any text that lacks every excluded term.
            if (containsAMatch.Count > 0 && containsAMatch.Find(p => stringToMatch.Contains(p)) == null)
            {
                isMatch = false;
                return isMatch;
            }

            return isMatch;
        }

        /// <summary>
        /// Joins its lines with \n between two marker lines: OS name, identifier, version and
        /// settings path. A SerializableException adds only its message; any other exception also
        /// adds its runtime type.
        /// </summary>
        public static string GetUserDataString(Exception exception = null)
        {
            var userData = new List<string>()
                {
                    "--------- DATA ---------",
                    "Operating System: " + UniqueIdentifier.GetOSFriendlyName(),
                    "User Id: " + UniqueIdentifier.GetUniqueIdentifier()
                };

            userData.Add(string.Format("Program version: {0}", ApplicationVersion));
            userData.Add("User Settings Path: " + UserSettings);

            if (exception != null)
            {
                var serializableException = exception as SerializableException;
                if (serializableException != null)
                {
                    userData.Add("Exception message: " + serializableException.Message);
                }
                else
                {
                    userData.Add(string.Format("Exception type: {0}", exception.GetType()));
                    userData.Add("Exception message: " + exception.Message);
                }
            }

            userData.AddRange(new[]
                {
                    "------------------------"
                });

            return string.Join("\n", userData);
        }

        /// <summary>
        /// Returns the full paths of files directly inside the folder, excluding subfolders. A
        /// missing folder makes GetFiles throw DirectoryNotFoundException.
        /// </summary>
        public static List<string> GetFilesFromFolder(string folder)
        {
            var filesNames = new List<string>();
            var directory = new DirectoryInfo(folder);
            var fileList = directory.GetFiles();
            foreach (var file in fileList)
                filesNames.Add(file.FullName);
            return filesNames;
        }

        /// <summary>
        /// With a count, calls action up to that many times and returns the first result that does
        /// not throw. Between failures, retryErrorHandler runs and the thread sleeps for
        /// retryFunc(retry), or by default for 250*(retry+1) ms. With retries = 3 the default waits
        /// are 250 ms and then 500 ms. After the last failure, finalErrorHandler runs and the
        /// exception is rethrown. A count of zero or less never calls action and returns
        /// default(T).
        /// </summary>
        public static T DoWithExponentialBackoff<T>(Func<T> action, int? retries = 3, Action<Exception> retryErrorHandler = null, Func<int, TimeSpan> retryFunc = null, Action<Exception> finalErrorHandler = null)
        {
            if (retries == null)
            {
                // Unbounded mode: retry is incremented before the call, so the first default wait
                // is 500 ms and retryFunc receives 1 on the first failure. finalErrorHandler is
                // never called here.
                int retry = 0;
                while (true)
                {
                    try
                    {
                        retry++;
                        return action.Invoke();
                    }
                    catch (Exception ex)
                    {
                        if (retryErrorHandler != null)
                            retryErrorHandler.Invoke(ex);
                        // The delay grows by 250 ms on each attempt, and it blocks the calling
                        // thread.
                        Thread.Sleep(retryFunc != null ? retryFunc.Invoke(retry) : TimeSpan.FromMilliseconds(250 * (retry + 1)));
                    }
                }
            }

            for (int retry = 0; retry < retries; retry++)
            {
                try
                {
                    return action.Invoke();
                }
                catch (Exception ex)
                {
                    // On the final attempt the exception is passed to finalErrorHandler instead of
                    // retryErrorHandler, and no sleep follows.
                    if (retry == retries - 1)
                    {
                        if (finalErrorHandler != null)
                            finalErrorHandler.Invoke(ex);
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                    if (retryErrorHandler != null)
                        retryErrorHandler.Invoke(ex);
                    Thread.Sleep(retryFunc != null ? retryFunc.Invoke(retry) : TimeSpan.FromMilliseconds(250 * (retry + 1)));
                }
            }
            // Reached only when retries is zero or negative, because every loop pass either
            // returns or throws on its last attempt.
            return default(T);
        }

        /// <summary>
        /// Follows the same retry, delay and handler rules as the generic overload, and break ends
        /// the loop on the first success. A count of zero or less never invokes the action.
        /// </summary>
        public static void DoWithExponentialBackoff(Action action, int? retries = 3, Action<Exception> retryErrorHandler = null, Func<int, TimeSpan> retryFunc = null, Action<Exception> finalErrorHandler = null)
        {
            if (retries == null)
            {
                int retry = 0;
                while (true)
                {
                    try
                    {
                        retry++;
                        action.Invoke();
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (retryErrorHandler != null)
                            retryErrorHandler.Invoke(ex);
                        Thread.Sleep(retryFunc != null ? retryFunc.Invoke(retry) : TimeSpan.FromMilliseconds(250 * (retry + 1)));
                    }
                }
            }
            else
                for (int retry = 0; retry < retries; retry++)
                {
                    try
                    {
                        action.Invoke();
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (retry == retries - 1)
                        {
                            if (finalErrorHandler != null)
                                finalErrorHandler.Invoke(ex);
                            throw;
                        }
                        if (retryErrorHandler != null)
                            retryErrorHandler.Invoke(ex);
                        Thread.Sleep(retryFunc != null ? retryFunc.Invoke(retry) : TimeSpan.FromMilliseconds(250 * (retry + 1)));
                    }
                }
        }
    }
}
