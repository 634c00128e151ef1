/*
 * Declares read queries for data profiling. They return per-column profiled data, value lists,
 * row-count stats, a stats filter string and configuration reads. Each member accepts an optional
 * DbTransaction.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.Data.Base.Interfaces.Select.DataProfiling
{
    public interface IDataProfilingCommands
    {
        List<ColumnProfiledDataObject> GetColumnsProfilingData(int tableId, DbTransaction transaction = null);
        /// <summary>
        /// The multi-table overload returns results grouped by int key instead of one list.
        /// </summary>
        Dictionary<int, List<ColumnProfiledDataObject>> GetColumnsProfilingData(IEnumerable<int> tablesIds, DbTransaction transaction = null);
        IEnumerable<ColumnProfileObject> GetColumnProfile(int columnId, DbTransaction transaction = null);
        ColumnProfiledDataObject GetOneColumnProfilingData(int tableId, int columnId, DbTransaction transaction = null);
        string SelectStatsWhereFilter(int tableId, DbTransaction transaction = null);
        List<ColumnValuesDataObject> GetListOfValues(int columnId, DbTransaction transaction = null);
        TableStatsRowCountDataObject GetNewestTableStatsData(int tableId, DbTransaction transaction = null);
        List<ColumnValuesDataObject> GetListOfValuesForTable(int tableId, DbTransaction transaction = null);
        List<TableStatsRowCountDataObject> GetTableStatsDataForDatabase(int databaseId, DbTransaction transaction = null);
        ConfigurationModel GetConfigurationKillerSwitchMode(DbTransaction transaction = null);
        /// <summary>
        /// The result is a bool?, so callers must handle null as well as true and false.
        /// </summary>
        bool? CheckIsConfigurationTableExist(DbTransaction transaction = null);
    }
}
