/*
 * Statistics for one table, filled from a DbDataReader through DbDataReaderInitializer. It holds
 * total and filtered row counts with the stats source and filter, several activity times and
 * counts, and the time the statistics were taken.
 */
using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class TableStatsRowCountDataObject : IInitializable
    {
        public int TableId { get; set; }
        /// <summary>
        /// Counts and times are all nullable, so any statistic can be absent, while TableId always
        /// has a value.
        /// </summary>
        public long? RowCount { get; set; }
        public long? RowCountFiltered { get; set; }
        public string StatsSource { get; set; }
        public string StatsWhereFilter { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModificationDate { get; set; }
        public DateTime? LastQueryDatetime { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public DateTime? LastLoadTime { get; set; }
        public DateTime? StatsDatetime { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
