/*
 * Returns either the database names that were found or the error that stopped the listing. There
 * is no success flag, so callers tell the two cases apart by which fields are non-null.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Import.Models
{
    public class ListDatabasesResult
    {
        public Exception Exception { get; set; }
        public string Message { get; set; }
        public List<string> Databases { get; set; }
        public ListDatabasesResult(Exception exception)
        {
            Exception = exception;
        }
        public ListDatabasesResult(List<string> databases)
        {
            Databases = databases;
        }
        public ListDatabasesResult(Exception exception, string message)
        {
            Exception = exception;
            Message = message;
        }
        /// <summary>
        /// The only form that carries both an error and a list, so a list can come back together
        /// with an error.
        /// </summary>
        public ListDatabasesResult(Exception exception, string message, List<string> databases)
        {
            Exception = exception;
            Message = message;
            Databases = databases;
        }
    }
}
