using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Base
{
    public static class Serialize
    {
        /// <summary>
        /// Indented JSON of any object; references back to an object already being written (view
        /// models point at each other) are left out instead of looping.
        /// </summary>
        public static string SerializeObject(object value, IContractResolver resolver = null)
        {
            var settings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
            if (resolver != null)
            {
                settings.ContractResolver = resolver;
            }

            return JsonConvert.SerializeObject(value, settings);
        }
    }
}
