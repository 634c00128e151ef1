/*
 * Holds basic statistics for one table: row counts, load, query and update times, usage counts and
 * the statistics source. Every value except TableId is nullable.
 */
using System;
namespace Brivitro.Model.Data.BasicStatistics
{
    public class ObjectForBasicStatistics
    {
        public int TableId { get; set; }
        public int? SourceId { get; set; }
        public long? RowCount { get; set; }
        public DateTime? LastLoadTime { get; set; }
        public DateTime? LastQueryDateTime { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public string StatSource { get; set; }
        public DateTime? StatsDatetime { get; set; }
        public long? StatsRowCountFiltered { get; set; }
        public string StatsWhereFilter { get; set; }
    }
}
