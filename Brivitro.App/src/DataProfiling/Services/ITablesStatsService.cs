/*
 * Keeps table row counts as a nullable total and filtered count plus the where filter used. It
 * inserts or updates a table's stats, reads the newest entry for one table, or lists a database's
 * stats.
 */
using Brivitro.Model.Data.DataProfiling;
using System.Collections.Generic;

namespace Brivitro.App.DataProfiling.Services
{
    public interface ITablesStatsService
    {
        TableStatsRowCountDataObject GetNewestTableStatsData(int tableId);
        List<TableStatsRowCountDataObject> GetTablesStatsForDatabase(int databaseId);
        void InsertTablesStatsProfiling(int tableId, long? rowCountTotal, long? rowCountFiltered, string statsWhereFilter);
        void UpdateTableProfiling(int tableId, long? rowCountTotal, long? rowCountFiltered, string statsWhereFilter);
    }
}
