/*
 * Flat per-column row tied to DwhCatalogAssets by AssetId. It holds the column's name, title, type
 * and source, plus profiling results: counts of rows, nulls, empty, distinct, non-distinct and
 * unique values, two class strings and a single value.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DwhColumns
    {
        public int ColumnId { get; set; }
        public int AssetId { get; set; }
        public string ColumnName { get; set; }
        public string ColumnTitle { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string ItemType { get; set; }
        public string ColumnSource { get; set; }
        /// <summary>
        /// The profiling fields are all nullable, so a column that was never profiled leaves them
        /// empty rather than zero.
        /// </summary>
        public DateTime? ProfilingDate { get; set; }
        public string ProfilingDataType { get; set; }
        public long? TableRowCount { get; set; }
        public long? RowCount { get; set; }
        public long? ValuesNullRowCount { get; set; }
        public long? ValuesEmptyRowCount { get; set; }
        public long? ValuesDistinctRowCount { get; set; }
        public long? ValuesNondistinctRowCount { get; set; }
        public long? ValuesNotEmpty { get; set; }
        public long? ValuesUniqueValues { get; set; }
        public string UniqueValuesCountClass { get; set; }
        public string PopulationClass { get; set; }
        public string SingleValue { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
