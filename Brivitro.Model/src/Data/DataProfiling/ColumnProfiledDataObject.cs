using System.Collections.Generic;
using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnProfiledDataObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable
    {
        public int TableId { get; set; }
        public int ColumnId { get; set; }
        public List<ColumnProfileObject> ColumnProfile { get; set; }
        public string ProfilingDataType { get; set; }
        public DateTime? ProfilingDate { get; set; }
        public bool? RefreshAtImport { get; set; }
        public long? RowCount { get; set; }
        public double? StringLengthAvg { get; set; }
        public long? StringLengthMax { get; set; }
        public long? StringLengthMin { get; set; }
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
        public bool ValuesProfiledWithQueryFilter { get; set; }
        public bool DistributionProfiledWithQueryFilter { get; set; }
        /// <summary>
        /// Set when a classification value of the column switches off its profiling.
        /// </summary>
        public bool IsDisabledByClassification { get; set; }

        /// <summary>
        /// The label over the row distribution chart when one kind of row fills the whole column
        /// ("100% NULL", "100% EMPTY", "100% DISTINCT"); null otherwise or without a row count.
        /// </summary>
        public string TextForSparkLine
        {
            get
            {
                if (RowCount is not > 0)
                {
                    return null;
                }

                if (ValuesNullRowCount == RowCount)
                {
                    return "100% NULL";
                }

                if (ValuesEmptyRowCount == RowCount)
                {
                    return "100% EMPTY";
                }

                return ValuesDistinctRowCount == RowCount ? "100% DISTINCT" : null;
            }
        }

        /// <summary>
        /// Whether any distribution result (counts, minimum, maximum, averages, lengths) is stored.
        /// </summary>
        public bool DistributionProfileDataExists => ValuesNullRowCount != null || ValuesEmptyRowCount != null || ValuesDistinctRowCount != null
            || ValuesNondistinctRowCount != null || ValuesDefaultRowCount != null || ValuesUniqueValues != null
            || ValueMin != null || ValueMax != null || ValueAvg != null || ValueStddev != null || ValueVar != null
            || ValueMinString != null || ValueMaxString != null || ValueMinDate != null || ValueMaxDate != null
            || StringLengthMin != null || StringLengthMax != null || StringLengthAvg != null
            || StringLengthStddev != null || StringLengthVar != null;

        /// <summary>
        /// Whether a values list is stored.
        /// </summary>
        public bool ValueProfileDataExists => (ColumnProfile != null && ColumnProfile.Count > 0) || ValuesListMode != null || ValuesListRowsCount != null;

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        /// <summary>
        /// Clears the distribution section: the row counts by kind of value and the value and
        /// text-length statistics.
        /// </summary>
        public void NullDistributionSectionOfProfilingData()
        {
            ValuesNullRowCount = null;
            ValuesEmptyRowCount = null;
            ValuesDistinctRowCount = null;
            ValuesNondistinctRowCount = null;
            ValuesDefaultRowCount = null;
            ValuesUniqueValues = null;
            ValueMin = null;
            ValueMax = null;
            ValueAvg = null;
            ValueStddev = null;
            ValueVar = null;
            ValueMinString = null;
            ValueMaxString = null;
            ValueMinDate = null;
            ValueMaxDate = null;
            StringLengthMin = null;
            StringLengthMax = null;
            StringLengthAvg = null;
            StringLengthStddev = null;
            StringLengthVar = null;
            DistributionProfiledWithQueryFilter = false;
        }

        /// <summary>
        /// Clears the values section: the list of most common values and how it was taken.
        /// </summary>
        public void NullValueSectionOfProfilingData()
        {
            ColumnProfile = null;
            ValuesListMode = null;
            ValuesListRowsCount = null;
            ValuesProfiledWithQueryFilter = false;
        }

        /// <summary>
        /// Clears both sections and the date, data type and row count of the profiling.
        /// </summary>
        public void NullAllProfilingData()
        {
            NullDistributionSectionOfProfilingData();
            NullValueSectionOfProfilingData();
            ProfilingDate = null;
            ProfilingDataType = null;
            RowCount = null;
        }

        /// <summary>
        /// Whether neither section holds any profiling result.
        /// </summary>
        public bool ThereIsNoProfiling()
        {
            return ValuesNullRowCount == null && ValuesEmptyRowCount == null && ValuesDistinctRowCount == null
                && ValuesNondistinctRowCount == null && ValuesDefaultRowCount == null && ValuesUniqueValues == null
                && ValueMin == null && ValueMax == null && ValueAvg == null && ValueStddev == null && ValueVar == null
                && ValueMinString == null && ValueMaxString == null && ValueMinDate == null && ValueMaxDate == null
                && StringLengthMin == null && StringLengthMax == null && StringLengthAvg == null
                && StringLengthStddev == null && StringLengthVar == null
                && (ColumnProfile == null || ColumnProfile.Count == 0) && ValuesListMode == null && ValuesListRowsCount == null;
        }
    }
}
