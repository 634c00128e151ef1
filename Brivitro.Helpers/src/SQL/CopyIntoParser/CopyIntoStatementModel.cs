using System;

namespace Brivitro.Helpers.SQL.CopyIntoParser
{
    /// <summary>
    /// One COPY INTO statement: the table it loads (schema may be empty when the statement names
    /// none) and the first location it loads from.
    /// </summary>
    public class CopyIntoStatementModel
    {
        public string Schema { get; set; }

        public string TableName { get; set; }

        public string FromLocation { get; set; }

        /// <summary>
        /// The host of the source location (for https://account.blob.core.windows.net/container
        /// the storage account host); the location itself when it is not a URL.
        /// </summary>
        public string GetHostForLineageSearch()
        {
            if (Uri.TryCreate(FromLocation, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host))
            {
                return uri.Host;
            }

            return FromLocation;
        }
    }
}
