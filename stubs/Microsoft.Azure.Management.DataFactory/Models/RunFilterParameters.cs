// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Query parameters for listing runs.</summary>
    public class RunFilterParameters
    {
        public RunFilterParameters()
        {
        }

        public RunFilterParameters(DateTime lastUpdatedAfter, DateTime lastUpdatedBefore, string continuationToken = default(string), IList<RunQueryFilter> filters = default(IList<RunQueryFilter>), IList<RunQueryOrderBy> orderBy = default(IList<RunQueryOrderBy>))
        {
            ContinuationToken = continuationToken;
            LastUpdatedAfter = lastUpdatedAfter;
            LastUpdatedBefore = lastUpdatedBefore;
            Filters = filters;
            OrderBy = orderBy;
        }

        public string ContinuationToken { get; set; }

        public DateTime LastUpdatedAfter { get; set; }

        public DateTime LastUpdatedBefore { get; set; }

        public IList<RunQueryFilter> Filters { get; set; }

        public IList<RunQueryOrderBy> OrderBy { get; set; }
    }
}
