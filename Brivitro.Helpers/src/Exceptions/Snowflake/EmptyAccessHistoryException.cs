/*
 * Exception type carrying nothing beyond a base Exception without a message.
 */
using System;

namespace Brivitro.Helpers.Exceptions.Snowflake
{
    public class EmptyAccessHistoryException : Exception
    {
        public EmptyAccessHistoryException() : base() { }
    }
}
