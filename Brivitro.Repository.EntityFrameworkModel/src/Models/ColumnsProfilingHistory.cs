/*
 * One row per profiling run of a column, linked by ColumnId to Columns, whose
 * ColumnsProfilingHistory collection lists these rows. The statistics repeat those on Columns, so
 * results from earlier runs stay here after a later run changes the column's own fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ColumnsProfilingHistory : IMetadata
    {
        public int HistoryId { get; set; }
        public int ColumnId { get; set; }
        /// <summary>
        /// Required here, though optional on Columns, so a history row always carries a date; one
        /// left unset is DateTime.MinValue.
        /// </summary>
        public DateTime ProfilingDate { get; set; }
        public string ProfilingDataType { get; set; }
        /// <summary>
        /// The counts are nullable longs; null means no value was supplied for that run, which is
        /// different from a count of 0.
        /// </summary>
        public long? RowCount { get; set; }
        public long? ValuesNullRowCount { get; set; }
        public long? ValuesEmptyRowCount { get; set; }
        public long? ValuesDistinctRowCount { get; set; }
        public long? ValuesNondistinctRowCount { get; set; }
        public long? ValuesDefaultRowCount { get; set; }
        public long? ValuesUniqueValues { get; set; }
        public double? ValueMin { get; set; }
        public double? ValueMax { get; set; }
        public double? ValueAvg { get; set; }
        public double? ValueStddev { get; set; }
        public double? ValueVar { get; set; }
        public string ValueMinString { get; set; }
        public string ValueMaxString { get; set; }
        public DateTime? ValueMinDate { get; set; }
        public DateTime? ValueMaxDate { get; set; }
        public long? StringLengthMin { get; set; }
        public long? StringLengthMax { get; set; }
        public double? StringLengthAvg { get; set; }
        public double? StringLengthStddev { get; set; }
        public double? StringLengthVar { get; set; }
        public string ValuesListMode { get; set; }
        public long? ValuesListRowsCount { get; set; }
        public bool DistributionProfiledWithQueryFilter { get; set; }
        public bool ValuesProfiledWithQueryFilter { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Columns Column { get; set; }
    }
}
