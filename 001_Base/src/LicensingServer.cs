using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Base
{
    /// <summary>
    /// Talks to the product's server (licence check, startup/update information) and files
    /// backlog cards on Trello. Every address goes through ServiceAddress.Resolve.
    /// </summary>
    public static class LicensingServer
    {
        private const string LicenseUrl = "http://www.product.example/api/license";
        private const string StartupUrl = "http://www.product.example/api/startup";
        private const string TrelloCardsUrl = "https://api.trello.com/1/cards";
        private const string TrelloListId = "YOUR_TRELLO_LIST_ID";
        private const string TrelloKey = "YOUR_TRELLO_KEY";
        private const string TrelloToken = "YOUR_TRELLO_TOKEN";

        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Same check as GetLicenseModeAsync, run on the thread pool so a caller blocking on the
        /// result from the UI thread does not deadlock.
        /// </summary>
        public static Task<ProgramMode> GetLicenseMode(string licenseKey, bool logResult)
        {
            return Task.Run(() => GetLicenseModeAsync(licenseKey, logResult));
        }

        /// <summary>
        /// Licensed only when the server accepts the key ("valid": true); any refusal or failure
        /// leaves the program unlicensed.
        /// </summary>
        public static async Task<ProgramMode> GetLicenseModeAsync(string licenseKey, bool logResult)
        {
            ProgramMode mode = ProgramMode.Free;
            string message;
            string body = JsonConvert.SerializeObject(new { key = licenseKey, version = CommonBase.ApplicationVersion.ToString(), id = UniqueIdentifier.GetUniqueIdentifier() });
            try
            {
                using (var response = await client.PostAsync(ServiceAddress.Resolve(LicenseUrl), new StringContent(body, Encoding.UTF8, "application/json")).ConfigureAwait(false))
                {
                    var json = JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                    if (response.IsSuccessStatusCode && json.Value<bool?>("valid") == true)
                    {
                        mode = ProgramMode.Licensed;
                    }
                    message = json.Value<string>("message");
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            if (logResult)
            {
                Logger.Log($"License check: {mode} ({message})", nameof(GetLicenseModeAsync));
            }
            return mode;
        }

        public static Task StartupRequestAsync()
        {
            return CheckForNewVersion();
        }

        /// <summary>
        /// Asks the server for the latest version: a newer one raises CommonBase.RunUpdater with
        /// its download address, and an announcement goes to CommonBase.ShowAnnouncement. Its
        /// awaits keep the caller's context, so both are raised on the UI thread that started the
        /// check; no caller blocks on it.
        /// </summary>
        public static async Task CheckForNewVersion()
        {
            try
            {
                string url = $"{StartupUrl}?version={Uri.EscapeDataString(CommonBase.ApplicationVersion.ToString())}&id={Uri.EscapeDataString(UniqueIdentifier.GetUniqueIdentifier())}";
                var json = JObject.Parse(await client.GetStringAsync(ServiceAddress.Resolve(url)));

                string latestVersion = json.Value<string>("latestVersion");
                if (!string.IsNullOrEmpty(latestVersion) && new VersionInfo(latestVersion) > CommonBase.ApplicationVersion)
                {
                    Logger.Log($"New version available: {latestVersion}", nameof(CheckForNewVersion));
                    CommonBase.RunUpdater?.Invoke(ServiceAddress.Resolve(json.Value<string>("downloadUrl")));
                }
                else
                {
                    Logger.Log($"No new version available (v{CommonBase.ApplicationVersion} is the latest)", nameof(CheckForNewVersion));
                }

                if (json["announcement"] is JObject announcement)
                {
                    CommonBase.ShowAnnouncement?.Invoke(announcement.ToObject<AnnouncementArgs>());
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Could not check for a new version: " + ex.Message, nameof(CheckForNewVersion));
            }
        }

        public static async Task CreateTrelloBacklogCard(string title, string description)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "idList", TrelloListId },
                    { "key", TrelloKey },
                    { "token", TrelloToken },
                    { "name", title },
                    { "desc", description }
                });
            try
            {
                using (var response = await client.PostAsync(ServiceAddress.Resolve(TrelloCardsUrl), form).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                    Logger.Log("Created Trello card " + json["id"], nameof(CreateTrelloBacklogCard));
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to create Trello card: ", ex, nameof(CreateTrelloBacklogCard));
            }
        }
    }
}
