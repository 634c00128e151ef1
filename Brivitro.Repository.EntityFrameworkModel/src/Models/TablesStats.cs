/*
 * Statistics snapshot for one table, linked by TableId and the Table navigation and labelled by
 * StatsSource and SourceId. It carries row counts, a filter string, usage counters and load times,
 * plus audit fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesStats : IMetadata
    {
        public TablesStats()
        {
        }

        public int TableStatId { get; set; }
        public int TableId { get; set; }
        public string StatsSource { get; set; }
        /// <summary>
        /// This field is named RowCount here, while Tables calls the matching field StatsRowCount.
        /// Every statistic field is nullable, so a snapshot may hold only some values.
        /// </summary>
        public long? RowCount { get; set; }
        public long? StatsRowCountFiltered { get; set; }
        public DateTime? StatsDatetime { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string StatsWhereFilter { get; set; }
        public DateTime? LastQueryDatetime { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public DateTime? LastLoadTime { get; set; }

        public virtual Tables Table { get; set; }
    }
}
