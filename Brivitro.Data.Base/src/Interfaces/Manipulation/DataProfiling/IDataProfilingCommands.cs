/*
 * Declares the write operations for column and table profiling: saving or clearing a column's
 * profile, its value lists, and its row-level and value-section figures, plus storing table
 * row-count statistics and a few related settings. Most column operations come in two forms, one
 * taking a ColumnProfiledDataObject for a single column and one taking a list of column ids for a
 * batch. Each method returns nothing and takes an optional DbTransaction, so several calls can be
 * grouped by passing the same transaction to each.
 */
using Brivitro.Model.Data.DataProfiling;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.DataProfiling
{
    public interface IDataProfilingCommands
    {
        void UpdateProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        /// <summary>
        /// refreshAtImport is typed as a string, not a bool. The ids arrive as any IEnumerable,
        /// unlike the List used by the batch methods below.
        /// </summary>
        void RemoveAllProfilingForColumns(IEnumerable<int> columnsIds, string refreshAtImport, DbTransaction transaction = null);
        void UpdateOnlyValuesListDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void InsertOrUpdateColumnProfile(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void UpdateOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void UpdateColumnsOnlyRowDataInProfilingData(List<int> columnsIds, DbTransaction transaction = null);
        void ClearOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void ClearColumnsOnlyRowDataInProfilingData(List<int> columnsIds, DbTransaction transaction = null);
        void DeleteValuesList(List<int> columnsIds, DbTransaction transaction = null);
        void DeleteColumnsProfile(List<int> columnsIds, DbTransaction transaction = null);
        void DeleteColumnProfile(int columnId, DbTransaction transaction = null);
        /// <summary>
        /// Writes one column's values as an array tagged with a type string. The column is named by
        /// id alone, not by a profile object.
        /// </summary>
        void InsertValues(int columnId, string type, ColumnValueObject[] items, DbTransaction transaction = null);
        /// <summary>
        /// Table statistics are keyed by table id for deletion and clearing, while insert and
        /// update take a whole TableStatsRowCountDataObject.
        /// </summary>
        void DeleteRowCountsTableStats(int tableId, DbTransaction transaction = null);
        void InsertTablesStatsRow(TableStatsRowCountDataObject tsr, DbTransaction transaction = null);
        void UpdateTableRowsStats(TableStatsRowCountDataObject tableStatsRowCountDataObject, DbTransaction transaction = null);
        void ClearTableRowsStats(int tableId, DbTransaction transaction = null);
        void UpdateOnlyValueSectionDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void UpdateColumnsOnlyValueSectionDataInProfilingData(List<int> columnsIds, DbTransaction transaction = null);
        void ClearOnlyValueSectionInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void ClearColumnsOnlyValueSectionInProfilingData(List<int> columnsIds, DbTransaction transaction = null);
        /// <summary>
        /// Takes the mode as a string and takes no column or table id.
        /// </summary>
        void SetDataProfilingKillerSwitchMode(string mode, DbTransaction transaction = null);
        /// <summary>
        /// Takes the Column type from Brivitro.Data.Base.Commands.Parameters.Types, written fully
        /// qualified, rather than a profiling model object.
        /// </summary>
        void UpdateColumn(Brivitro.Data.Base.Commands.Parameters.Types.Column item, DbTransaction transaction = null);
        void UpdateStatsWhereFilter(int tableId, string statsWhereFilter, DbTransaction transaction = null);
        void SaveNavColumnProfilingHistory(ColumnProfiledDataObject column, DbTransaction transaction = null);
    }
}
