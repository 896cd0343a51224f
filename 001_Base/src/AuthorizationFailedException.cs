using System;

namespace Base
{
    /// <summary>
    /// Google authorization failed or could not be renewed; InnerException holds the cause
    /// </summary>
    public class AuthorizationFailedException : Exception
    {
        public AuthorizationFailedException(string message) : base(message) { }

        public AuthorizationFailedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
