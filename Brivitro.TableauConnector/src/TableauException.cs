/*
 * An exception that keeps the failing query text alongside the message; only the constructor sets
 * Query, and it defaults to null.
 */
using System;

namespace Brivitro.TableauConnector
{
    public class TableauException : Exception
    {
        public string Query { get; }

        public TableauException(string message, string query = null, Exception innerException = null)
            : base(message, innerException)
        {
            Query = query;
        }
    }
}
