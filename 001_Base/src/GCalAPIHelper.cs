using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;

namespace Base
{
    /// <summary>
    /// Every call the tool makes to Google Calendar: sign-in, the calendar list and the event calls.
    /// A call that fails for a passing reason (no answer, a server error, too many requests) is
    /// retried with growing delays up to MaximumBackoffDuration; Google's answer to a bad request
    /// (404, 412, ...) is not retried.
    /// </summary>
    public class GCalAPIHelper
    {
        private const string CalendarApiAddress = "https://www.googleapis.com/calendar/v3/";

        // Largest page the events list answers; ListEvents pages beyond it.
        private const int MaxEventsPageSize = 2500;

        // Delay before the first retry; every further retry waits twice as long.
        private const int FirstBackoffDelay = 250;

        private CalendarService service;

        private string credentialsDirectory;

        public static GCalAPIHelper Instance { get; } = new GCalAPIHelper();

        /// <summary>
        /// Longest delay between retries in milliseconds: a call is retried while the next delay
        /// (250, 500, 1000, ... ms) is not longer. Below 250 a call is made once.
        /// </summary>
        public int MaximumBackoffDuration { get; set; }

        public bool IsAuthorized => service != null;

        /// <summary>
        /// Signs in with the token kept in credentialsDirectory (signing in afresh when there is
        /// none). A failure faults the task with AuthorizationFailedException.
        /// </summary>
        public async Task<bool> AuthAsync(string credentialsDirectory)
        {
            this.credentialsDirectory = credentialsDirectory;
            try
            {
                var credential = await GoogleSignIn.AuthorizeAsync("user", credentialsDirectory).ConfigureAwait(false);
                service = new CalendarService(ServiceAddress.Resolve(CalendarApiAddress), credential);
                return true;
            }
            catch (Exception ex)
            {
                service = null;
                throw new AuthorizationFailedException("Unable to authorize with Google", ex);
            }
        }

        /// <summary>
        /// Runs action, signing in first when not signed in. When Google rejects the credentials
        /// (401) it signs in again and runs action once more; a second rejection or a failed sign-in
        /// throws AuthorizationFailedException.
        /// </summary>
        public T DoWithAuthCheck<T>(Func<T> action)
        {
            if (!IsAuthorized)
            {
                Reauthorize();
            }

            try
            {
                return action();
            }
            catch (GoogleApiException ex) when (ex.HttpStatusCode == HttpStatusCode.Unauthorized)
            {
                Logger.Log("Google rejected the credentials. Authorizing again...", "DoWithAuthCheck");
                Reauthorize();
                try
                {
                    return action();
                }
                catch (GoogleApiException retryEx) when (retryEx.HttpStatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new AuthorizationFailedException("Google rejected the credentials", retryEx);
                }
            }
        }

        /// <summary>
        /// All calendars of the account, over every page.
        /// </summary>
        /// <param name="minAccessRole">A CalendarAccessRole name ("Owner", "FreeBusyReader", ...); "None" lists every calendar</param>
        public List<CalendarListEntry> ListAllCalendars(string minAccessRole)
        {
            // The API spells roles in camelCase: owner, writer, reader, freeBusyReader.
            string role = string.IsNullOrEmpty(minAccessRole) || minAccessRole == CalendarAccessRole.None.ToString()
                ? null
                : char.ToLowerInvariant(minAccessRole[0]) + minAccessRole.Substring(1);

            var calendars = new List<CalendarListEntry>();
            string pageToken = null;
            do
            {
                var page = Execute(() => service.ListCalendarList(role, pageToken));
                if (page.Items != null)
                {
                    calendars.AddRange(page.Items);
                }
                pageToken = page.NextPageToken;
            }
            while (pageToken != null);

            return calendars;
        }

        /// <summary>
        /// Up to maxResults events of the calendar, recurring series expanded into their instances and
        /// sorted by start time. Null criteria are not applied.
        /// </summary>
        public Events ListEvents(string calendarId, DateTime? timeMin, DateTime? timeMax, string query, int maxResults)
        {
            var events = new Events { Items = new List<Event>() };
            do
            {
                int pageSize = Math.Min(maxResults - events.Items.Count, MaxEventsPageSize);
                var page = Execute(() => service.ListEvents(calendarId, timeMin, timeMax, query, pageSize, events.NextPageToken, true, "startTime"));
                if (page.Items != null)
                {
                    foreach (var e in page.Items)
                    {
                        events.Items.Add(e);
                    }
                }
                events.NextPageToken = page.NextPageToken;
            }
            while (events.NextPageToken != null && events.Items.Count < maxResults);

            return events;
        }

        /// <summary>
        /// The server's current copy of the event. A failure is thrown wrapped: the GoogleApiException
        /// (e.g. 404 Not Found) is its InnerException.
        /// </summary>
        public Event GetEvent(string eventId, string calendarId)
        {
            return Execute(() => service.GetEvent(calendarId, eventId),
                ex => throw new Exception(string.Format("Unable to get event {0} from calendar {1}", eventId, calendarId), ex));
        }

        public Event GetEvent(Event e, string calendarId)
        {
            return GetEvent(e.Id, calendarId);
        }

        /// <summary>
        /// Creates the event and returns the server's copy (new Id and ETag). Conference create
        /// requests in ConferenceData are honoured.
        /// </summary>
        public Event InsertEvent(Event e, string calendarId)
        {
            return Execute(() => service.InsertEvent(e, calendarId, 1));
        }

        /// <summary>
        /// Replaces the event on the server and returns the new copy. The event's ETag is sent, so
        /// an event changed on the server since it was fetched fails with a GoogleApiException of
        /// status 412 Precondition Failed (thrown as is).
        /// </summary>
        public Event UpdateEvent(Event e, string calendarId, bool sendNotifications = false)
        {
            return Execute(() => service.UpdateEvent(e, calendarId, e.Id, sendNotifications, 1));
        }

        public void DeleteEvent(string eventId, string calendarId, bool sendNotifications = false)
        {
            Execute<object>(() =>
            {
                service.DeleteEvent(calendarId, eventId, sendNotifications);
                return null;
            });
        }

        private void Reauthorize()
        {
            AuthAsync(credentialsDirectory ?? CommonBase.CredentialsDirectory).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Runs request through CommonBase.DoWithExponentialBackoff. finalErrorHandler sees the last
        /// failure, whether retries ran out or Google refused the request.
        /// </summary>
        private T Execute<T>(Func<T> request, Action<Exception> finalErrorHandler = null)
        {
            int attempts = 1;
            for (long delay = FirstBackoffDelay; delay <= MaximumBackoffDuration; delay *= 2)
            {
                attempts++;
            }

            return CommonBase.DoWithExponentialBackoff(request, attempts,
                retryErrorHandler: ex =>
                {
                    // Google answers a refused request the same way every time (429 and 5xx aside).
                    if (ex is GoogleApiException apiEx && (int)apiEx.HttpStatusCode < 500 && (int)apiEx.HttpStatusCode != 429)
                    {
                        finalErrorHandler?.Invoke(ex);
                        ExceptionDispatchInfo.Capture(ex).Throw();
                    }
                    Logger.Log("Google Calendar request failed (" + ex.Message + "). Retrying...", "GCalAPIHelper");
                },
                retryFunc: retry => TimeSpan.FromMilliseconds(FirstBackoffDelay << retry),
                finalErrorHandler: finalErrorHandler);
        }
    }
}
