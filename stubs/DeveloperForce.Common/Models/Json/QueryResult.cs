// Stand-in for the DeveloperForce.Common package: one page of the records a SOQL query returned.
using System.Collections.Generic;

namespace Salesforce.Common.Models.Json
{
    public class QueryResult<T>
    {
        public string NextRecordsUrl { get; set; }

        public int TotalSize { get; set; }

        public bool Done { get; set; }

        public List<T> Records { get; set; }
    }
}
