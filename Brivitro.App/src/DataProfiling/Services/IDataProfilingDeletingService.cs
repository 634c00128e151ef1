/*
 * Removes profiling data at several scopes. All profiling can go by column ids, by database, or
 * for a single column. Only the distribution part or only the value section can go for a column
 * list or a single column. Single-column overloads accept either a ColumnNavigationObject or a
 * ColumnProfiledDataObject. Table row counts and table stats are removed separately, by table ids
 * or by database id.
 */
using System.Collections.Generic;
using Brivitro.App.DataProfiling.Models;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.App.DataProfiling.Services
{
    public interface IDataProfilingDeletingService
    {
        void RemoveAllProfiling(List<int> columnIds);
        void RemoveAllProfilingForColumnsInDatabase(int databaseId);
        void RemoveAllProfilingForSingleColumn(ColumnNavigationObject column);
        void RemoveAllProfilingForSingleColumn(ColumnProfiledDataObject column);
        void RemoveDistributionProfilingForColumns(List<ColumnProfiledDataObject> columns);
        void RemoveDistributionProfilingForSingleColumn(ColumnNavigationObject column);
        void RemoveDistributionProfilingForSingleColumn(ColumnProfiledDataObject column);
        void RemoveTableRowCountFromTableRepository(List<int> tableIds);
        void RemoveTableRowCountFromDatabaseRepository(int databaseId);
        void RemoveValueSectionProfilingForColumns(List<ColumnProfiledDataObject> columns);
        void RemoveValueSectionProfilingForSingleColumn(ColumnNavigationObject column);
        void RemoveValueSectionProfilingForSingleColumn(ColumnProfiledDataObject column);
        void DeleteTablesStatsByTableIds(List<int> tableIds);
        void DeleteTablesStatsByDatabaseId(int databaseId);
    }
}
