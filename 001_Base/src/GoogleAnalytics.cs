namespace Base
{
    /// <summary>
    /// Plain stand-in for the Google Analytics tracking calls: no hit leaves the machine and no
    /// network is used; each hit is written to Logger's debug log.
    /// </summary>
    public static class GoogleAnalytics
    {
        public static void Event(TrackCategories category, string action, object value = null)
        {
            Logger.LogDebug($"Analytics event: {category} / {action}" + (value != null ? $" / {value}" : ""), nameof(Event), true);
        }

        public static void Screen(string screenName)
        {
            Logger.LogDebug("Analytics screen: " + screenName, nameof(Screen), true);
        }

        public static void Error(string message)
        {
            Logger.LogDebug("Analytics error: " + message, nameof(Error), true);
        }
    }
}
