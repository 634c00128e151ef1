/*
 * Clears stored profiling results from the repository's column records and the row-count
 * statistics from its table records. Updates are set-based: UpdateWhere writes the new values in
 * the database without loading the rows, and id lists are split into chunks of BatchSize so each
 * statement filters on a bounded list. The whole-database path deletes list values and column
 * profiles by database id, then collects that database's column ids and reuses the per-column
 * path. The two section clears must each call ResetColumnsWithoutProfiling after their own update,
 * because the reset tests the very fields that update has just emptied.
 */
using Brivitro.Helpers.Extensions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataProfiling.Services
{
    /// <summary>
    /// The stored side of the deleting: profiling results kept on the repository's columns and
    /// row counts kept on its tables are cleared in batched updates.
    /// </summary>
    public partial class DataProfilingDeletingService
    {
        /// <summary>
        /// Largest number of ids in one update's filter list. Example: 2,500 column ids give three
        /// updates, of 1000, 1000 and 500 ids.
        /// </summary>
        private const int BatchSize = 1000;

        /// <summary>
        /// Empties both the distribution and values sections, along with the profiling date, data
        /// type and row count. The two query-filter flags are set to false, not null.
        /// </summary>
        public void RemoveAllProfiling(List<int> columnIds)
        {
            // A null or empty list returns here, before any profile is deleted or any update is
            // issued.
            if (columnIds.IsListNullOrEmpty())
            {
                return;
            }

            // Profile records for the whole list are deleted in one call, before the batched
            // column updates start.
            this.columnProfileService.DeleteColumnProfiles(columnIds);
            foreach (int[] chunk in columnIds.Chunk(BatchSize))
            {
                // One update per chunk. Each null is cast to the property's type because a bare
                // null literal has no type, and SetProperty must infer the value type from it.
                this.unitOfWork.Column.UpdateWhere(column => chunk.Contains(column.ColumnId), setters => setters
                    .SetProperty(column => column.ProfilingDate, (System.DateTime?)null)
                    .SetProperty(column => column.ProfilingDataType, (string)null)
                    .SetProperty(column => column.RowCount, (long?)null)
                    .SetProperty(column => column.ValuesNullRowCount, (long?)null)
                    .SetProperty(column => column.ValuesEmptyRowCount, (long?)null)
                    .SetProperty(column => column.ValuesDistinctRowCount, (long?)null)
                    .SetProperty(column => column.ValuesNondistinctRowCount, (long?)null)
                    .SetProperty(column => column.ValuesDefaultRowCount, (long?)null)
                    .SetProperty(column => column.ValuesUniqueValues, (long?)null)
                    .SetProperty(column => column.ValueMin, (double?)null)
                    .SetProperty(column => column.ValueMax, (double?)null)
                    .SetProperty(column => column.ValueAvg, (double?)null)
                    .SetProperty(column => column.ValueStddev, (double?)null)
                    .SetProperty(column => column.ValueVar, (double?)null)
                    .SetProperty(column => column.ValueMinString, (string)null)
                    .SetProperty(column => column.ValueMaxString, (string)null)
                    .SetProperty(column => column.ValueMinDate, (System.DateTime?)null)
                    .SetProperty(column => column.ValueMaxDate, (System.DateTime?)null)
                    .SetProperty(column => column.StringLengthMin, (long?)null)
                    .SetProperty(column => column.StringLengthMax, (long?)null)
                    .SetProperty(column => column.StringLengthAvg, (double?)null)
                    .SetProperty(column => column.StringLengthStddev, (double?)null)
                    .SetProperty(column => column.StringLengthVar, (double?)null)
                    .SetProperty(column => column.ValuesListMode, (string)null)
                    .SetProperty(column => column.ValuesListRowsCount, (long?)null)
                    .SetProperty(column => column.DistributionProfiledWithQueryFilter, false)
                    .SetProperty(column => column.ValuesProfiledWithQueryFilter, false));
            }
        }

        /// <summary>
        /// Clears every column of one database. List values and profiles are first deleted by
        /// database id. RemoveAllProfiling then deletes profiles again, this time by the collected
        /// column ids, and empties the column fields.
        /// </summary>
        public void RemoveAllProfilingForColumnsInDatabase(int databaseId)
        {
            this.columnValuesService.DeleteColumnListValues(databaseId);
            this.columnProfileService.DeleteColumnProfiles(databaseId);
            // The filter goes through the column's table, so it selects only columns of tables
            // whose DatabaseId matches. An empty result makes RemoveAllProfiling return at once.
            List<int> columnIds = this.unitOfWork.Column.Query()
                .Where(column => column.Table.DatabaseId == databaseId)
                .Select(column => column.ColumnId)
                .ToList();
            RemoveAllProfiling(columnIds);
        }

        /// <summary>
        /// Empties the four row-count statistics fields (count, filtered count, time and source) of
        /// the given tables, in chunks of BatchSize. Null or empty input does nothing.
        /// </summary>
        public void RemoveTableRowCountFromTableRepository(List<int> tableIds)
        {
            if (tableIds.IsListNullOrEmpty())
            {
                return;
            }

            foreach (int[] chunk in tableIds.Chunk(BatchSize))
            {
                this.unitOfWork.Table.UpdateWhere(table => chunk.Contains(table.TableId), setters => setters
                    .SetProperty(table => table.StatsRowCount, (long?)null)
                    .SetProperty(table => table.StatsRowCountFiltered, (long?)null)
                    .SetProperty(table => table.StatsDatetime, (System.DateTime?)null)
                    .SetProperty(table => table.StatsSource, (string)null));
            }
        }

        /// <summary>
        /// Empties the same four fields for every table of one database. This is a single update
        /// with no chunking, because the filter is one database id, not a list of ids.
        /// </summary>
        public void RemoveTableRowCountFromDatabaseRepository(int databaseId)
        {
            this.unitOfWork.Table.UpdateWhere(table => table.DatabaseId == databaseId, setters => setters
                .SetProperty(table => table.StatsRowCount, (long?)null)
                .SetProperty(table => table.StatsRowCountFiltered, (long?)null)
                .SetProperty(table => table.StatsDatetime, (System.DateTime?)null)
                .SetProperty(table => table.StatsSource, (string)null));
        }

        /// <summary>
        /// Clears the stored distribution section of the columns; a column left with no
        /// profiling at all also loses its profiling date, data type and row count.
        /// </summary>
        private void RemoveDistributionProfiling(List<int> columnIds)
        {
            // Each chunk is updated and then reset before the next chunk starts, so the reset sees
            // only ids whose distribution fields have just been cleared.
            foreach (int[] chunk in columnIds.Chunk(BatchSize))
            {
                this.unitOfWork.Column.UpdateWhere(column => chunk.Contains(column.ColumnId), setters => setters
                    .SetProperty(column => column.ValuesNullRowCount, (long?)null)
                    .SetProperty(column => column.ValuesEmptyRowCount, (long?)null)
                    .SetProperty(column => column.ValuesDistinctRowCount, (long?)null)
                    .SetProperty(column => column.ValuesNondistinctRowCount, (long?)null)
                    .SetProperty(column => column.ValuesDefaultRowCount, (long?)null)
                    .SetProperty(column => column.ValuesUniqueValues, (long?)null)
                    .SetProperty(column => column.ValueMin, (double?)null)
                    .SetProperty(column => column.ValueMax, (double?)null)
                    .SetProperty(column => column.ValueAvg, (double?)null)
                    .SetProperty(column => column.ValueStddev, (double?)null)
                    .SetProperty(column => column.ValueVar, (double?)null)
                    .SetProperty(column => column.ValueMinString, (string)null)
                    .SetProperty(column => column.ValueMaxString, (string)null)
                    .SetProperty(column => column.ValueMinDate, (System.DateTime?)null)
                    .SetProperty(column => column.ValueMaxDate, (System.DateTime?)null)
                    .SetProperty(column => column.StringLengthMin, (long?)null)
                    .SetProperty(column => column.StringLengthMax, (long?)null)
                    .SetProperty(column => column.StringLengthAvg, (double?)null)
                    .SetProperty(column => column.StringLengthStddev, (double?)null)
                    .SetProperty(column => column.StringLengthVar, (double?)null)
                    .SetProperty(column => column.DistributionProfiledWithQueryFilter, false));
                // This call must follow the update above. Only now are the distribution fields
                // null, so a column whose values section was already empty matches the reset
                // condition.
                ResetColumnsWithoutProfiling(chunk);
            }
        }

        /// <summary>
        /// Clears the stored values section of the columns; a column left with no profiling at
        /// all also loses its profiling date, data type and row count.
        /// </summary>
        private void RemoveValuesProfiling(List<int> columnIds)
        {
            foreach (int[] chunk in columnIds.Chunk(BatchSize))
            {
                this.unitOfWork.Column.UpdateWhere(column => chunk.Contains(column.ColumnId), setters => setters
                    .SetProperty(column => column.ValuesListMode, (string)null)
                    .SetProperty(column => column.ValuesListRowsCount, (long?)null)
                    .SetProperty(column => column.ValuesProfiledWithQueryFilter, false));
                // Example: a column that still has distribution results keeps its date, data type
                // and row count, because its distribution fields are not null. A column that was
                // profiled only for values loses all three.
                ResetColumnsWithoutProfiling(chunk);
            }
        }

        /// <summary>
        /// Resets the date, data type and row count only for those given ids whose distribution and
        /// values fields are all null. The condition is evaluated in the database, so a column with
        /// any result left is untouched. The two query-filter flags are not part of the test.
        /// </summary>
        private void ResetColumnsWithoutProfiling(int[] columnIds)
        {
            this.unitOfWork.Column.UpdateWhere(column => columnIds.Contains(column.ColumnId)
                    && column.ValuesNullRowCount == null && column.ValuesEmptyRowCount == null
                    && column.ValuesDistinctRowCount == null && column.ValuesNondistinctRowCount == null
                    && column.ValuesDefaultRowCount == null && column.ValuesUniqueValues == null
                    && column.ValueMin == null && column.ValueMax == null && column.ValueAvg == null
                    && column.ValueStddev == null && column.ValueVar == null
                    && column.ValueMinString == null && column.ValueMaxString == null
                    && column.ValueMinDate == null && column.ValueMaxDate == null
                    && column.StringLengthMin == null && column.StringLengthMax == null && column.StringLengthAvg == null
                    && column.StringLengthStddev == null && column.StringLengthVar == null
                    && column.ValuesListMode == null && column.ValuesListRowsCount == null,
                setters => setters
                    .SetProperty(column => column.ProfilingDate, (System.DateTime?)null)
                    .SetProperty(column => column.ProfilingDataType, (string)null)
                    .SetProperty(column => column.RowCount, (long?)null));
        }
    }
}
