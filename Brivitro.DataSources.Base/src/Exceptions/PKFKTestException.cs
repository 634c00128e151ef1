/*
 * Serializable exception that can carry a script string alongside the usual message and inner
 * exception.
 */
using System;

namespace Brivitro.DataSources.Base.Exceptions
{
    [Serializable]
    public class PKFKTestException : Exception
    {
        public PKFKTestException()
        {
        }

        public PKFKTestException(string message) : base(message)
        {
        }

        public PKFKTestException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Only this constructor sets Script; every other constructor leaves it null.
        /// </summary>
        public PKFKTestException(string message, Exception innerException, string script) : base(message, innerException)
        {
            Script = script;
        }
        /// <summary>
        /// Rebuilds the base Exception state from serialized data when the exception is
        /// deserialized.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected PKFKTestException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public string Script { get; }
    }
}
