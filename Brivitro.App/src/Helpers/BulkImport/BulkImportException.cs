/*
 * Exception for bulk import failures, carrying either an optional Details string or a wrapped
 * inner exception.
 */
using System;

namespace Brivitro.App.Helpers.BulkImport
{
    public class BulkImportException : Exception
    {
        public BulkImportException(string message) : base(message)
        {
        }

        public BulkImportException(string message, string details) : base(message)
        {
            Details = details;
        }

        public BulkImportException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Null unless the message-and-details constructor was used.
        /// </summary>
        public string Details { get; }
    }
}
