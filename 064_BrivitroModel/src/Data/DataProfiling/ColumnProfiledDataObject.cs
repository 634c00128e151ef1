using System.Collections.Generic;
using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnProfiledDataObject : IInitializable
    {
        public int TableId { get; set; }
        public int ColumnId { get; set; }
        public List<ColumnProfileObject> ColumnProfile { get; set; }
        public string ProfilingDataType { get; set; }
        public DateTime? ProfilingDate { get; set; }
        public bool? RefreshAtImport { get; set; }
        public long? RowCount { get; set; }
        public double? StringLengthAvg { get; set; }
        public double? StringLengthMax { get; set; }
        public double? StringLengthMin { get; set; }
        public double? StringLengthStddev { get; set; }
        public double? StringLengthVar { get; set; }
        public double? ValueAvg { get; set; }
        public double? ValueMax { get; set; }
        public double? ValueMin { get; set; }
        public double? ValueStddev { get; set; }
        public double? ValueVar { get; set; }
        public DateTime? ValueMaxDate { get; set; }
        public DateTime? ValueMinDate { get; set; }
        public string ValueMaxString { get; set; }
        public string ValueMinString { get; set; }
        public long? ValuesDefaultRowCount { get; set; }
        public long? ValuesDistinctRowCount { get; set; }
        public long? ValuesEmptyRowCount { get; set; }
        public string ValuesListMode { get; set; }
        public int? ValuesListRowsCount { get; set; }
        public long? ValuesNondistinctRowCount { get; set; }
        public long? ValuesNullRowCount { get; set; }
        public long? ValuesUniqueValues { get; set; }
        public string ValuesProfiledWithQueryFilter { get; set; }
        public string DistributionProfiledWithQueryFilter { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
