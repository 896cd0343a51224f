// Stands in for the MimeTypeMap.List package (not served here): GetMimeType for the kinds of file
// FreshDesk attaches (.log .json .png .xml .txt); any other extension is application/octet-stream.
using System;
using System.Collections.Generic;

namespace MimeTypeMap.List
{
    public static class MimeTypeMap
    {
        private static readonly Dictionary<string, string> mimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".log", "text/plain" },
            { ".json", "application/json" },
            { ".png", "image/png" },
            { ".xml", "application/xml" },
            { ".txt", "text/plain" }
        };

        /// <summary>
        /// The extension may be given with or without its leading dot.
        /// </summary>
        public static List<string> GetMimeType(string extension)
        {
            string key = extension.StartsWith(".") ? extension : "." + extension;
            return new List<string> { mimeTypes.TryGetValue(key, out string mimeType) ? mimeType : "application/octet-stream" };
        }
    }
}
