using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Base
{
    /// <summary>
    /// Type, message and details of an exception, kept in a JSON file so a later run can report
    /// the crash of an earlier one.
    /// </summary>
    public class SerializableException : Exception
    {
        private SerializableException(string exceptionType, string message, string details)
        {
            ExceptionType = exceptionType;
            this.message = message;
            Details = details;
        }

        public SerializableException(Exception exception) : this(exception.GetType().ToString(), exception.Message, exception.ToString()) { }

        private readonly string message;

        public string ExceptionType { get; }

        public override string Message => message;

        /// <summary>
        /// The original exception's ToString: type, message, stack trace and inner exceptions
        /// </summary>
        public string Details { get; }

        public void WriteToFile(string path)
        {
            FileUtils.Write(path, JsonConvert.SerializeObject(new { ExceptionType, Message, Details }, Formatting.Indented));
        }

        public static SerializableException ReadFromFile(string path)
        {
            var json = JObject.Parse(FileUtils.Read(path));
            return new SerializableException((string)json["ExceptionType"], (string)json["Message"], (string)json["Details"]);
        }
    }
}
