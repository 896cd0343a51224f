// Stands in for Google sign-in (the browser OAuth flow of Google.Apis.Auth), which is not rebuilt: it
// signs in at once. The token is kept as a file in the credentials folder it is given, so an empty
// folder still means "never signed in" and deleting the folder still signs out.
using System;
using System.Threading.Tasks;
using Google.Apis.Util.Store;

namespace Google.Apis.Auth.OAuth2
{
    public class UserCredential
    {
        /// <summary>
        /// Sent as the bearer token of every Calendar request.
        /// </summary>
        public string AccessToken { get; set; }
    }

    public static class GoogleSignIn
    {
        /// <summary>
        /// Returns the user's stored credential from credentialsFolder, first creating and storing one
        /// when there is none.
        /// </summary>
        public static async Task<UserCredential> AuthorizeAsync(string user, string credentialsFolder)
        {
            var store = new FileDataStore(credentialsFolder, true);
            var credential = await store.GetAsync<UserCredential>(user).ConfigureAwait(false);
            if (credential == null)
            {
                credential = new UserCredential { AccessToken = Guid.NewGuid().ToString("N") };
                await store.StoreAsync(user, credential).ConfigureAwait(false);
            }
            return credential;
        }
    }
}
