using System;

namespace Base
{
    /// <summary>
    /// The one setting for outside addresses: when the environment variable BECE_SERVICES_URL holds
    /// a base address (e.g. http://127.0.0.1:5080), every outside address is taken onto it with its
    /// path and query kept; when it is unset, the addresses stand as they are.
    /// </summary>
    public static class ServiceAddress
    {
        public const string EnvironmentVariable = "BECE_SERVICES_URL";

        public static string BaseUrl => Environment.GetEnvironmentVariable(EnvironmentVariable);

        public static string Resolve(string url)
        {
            string baseUrl = BaseUrl;
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                return url;
            }
            var original = new Uri(url);
            return baseUrl.TrimEnd('/') + original.PathAndQuery;
        }
    }
}
