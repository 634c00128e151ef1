/*
 * Per-object usage record identified by schema, name and external id, with last query, update and
 * load times and query and update counts, all nullable.
 */
using System;

namespace Brivitro.DataSources.Base.Models
{
    public class QueryTimeStampsData
    {
        public string Schema { get; set; }
        public string Name { get; set; }
        public string ExternalId { get; set; }
        public DateTime? LastQueryDateTime { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public DateTime? LastLoadTime { get; set; }
    }
}
