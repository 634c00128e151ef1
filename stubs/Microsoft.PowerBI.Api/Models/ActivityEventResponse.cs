// Stand-in for the Microsoft.PowerBI.Api package: one page of the activity log (admin API).
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class ActivityEventResponse
    {
        public IList<object> ActivityEventEntities { get; set; } = new List<object>();
        public string ContinuationUri { get; set; }
        public string ContinuationToken { get; set; }
        public bool? LastResultSet { get; set; }
    }
}
