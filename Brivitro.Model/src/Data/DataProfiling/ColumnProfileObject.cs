/*
 * One profiling result row for a column: a group label with its row count, type, minimum and
 * maximum values and sort order, filled from a DbDataReader through DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnProfileObject : IInitializable
    {
        public int ColumnId { get; set; }
        public string GroupLabel { get; set; }
        public int RowCount { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// ValueMax and ValueMin are nullable, so a group may have no numeric range.
        /// </summary>
        public double? ValueMax { get; set; }
        public double? ValueMin { get; set; }
        public int ValueSort { get; set; }
        /// <summary>
        /// Where the profile row came from (the profiling run that wrote it).
        /// </summary>
        public string Source { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
