/*
 * Declares an exception type that adds no members of its own, with four constructors that each
 * forward their arguments to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Brivitro.DBTConnector
{
    public class DBTException : Exception
    {
        public DBTException()
        {
        }

        public DBTException(string message)
            : base(message)
        {
        }

        public DBTException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data through the base constructor.
        /// </summary>
        protected DBTException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
