using Brivitro.App.DataProfiling.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataProfiling.Models
{
    /// <summary>
    /// A table (or table-like object) as data profiling works through it: which object it is,
    /// the filter its statistics are taken with, and the row counts found for it.
    /// </summary>
    public class TableNavigationObject
    {
        public TableNavigationObject(TableSimpleData table)
        {
            Table = table;
        }

        /// <summary>
        /// The object as the caller described it.
        /// </summary>
        public TableSimpleData Table { get; }

        public int Id => Table.Id;

        public int TableId => Table.Id;

        public SharedObjectTypeEnum.ObjectType? ObjectTypeValue => Table.ObjectType;

        /// <summary>
        /// The name as shown to the user: the title when there is one, the schema-qualified name
        /// otherwise.
        /// </summary>
        public string DisplayName => Table.DisplayName;

        /// <summary>
        /// The WHERE condition the table's statistics and profiling are taken with; empty for the
        /// whole table.
        /// </summary>
        public string StatsWhereFilter
        {
            get => Table.StatsWhereFilter;
            set => Table.StatsWhereFilter = value;
        }

        /// <summary>
        /// All rows of the table, as last counted.
        /// </summary>
        public long? RowsCount { get; set; }

        /// <summary>
        /// The rows the profiling read in total, and those left by StatsWhereFilter.
        /// </summary>
        public long? ProfilingRowsCountTotal { get; set; }

        public long? ProfilingRowsCountFiltered { get; set; }
    }
}
