/*
 * Reads and writes per-table statistics rows through a shared unit of work. Reads return one row
 * per table, chosen by the latest StatsDatetime. Writes only touch rows whose StatsSource is
 * "Profiling". A write creates such a row when none exists and otherwise overwrites the newest
 * one. Each write ends with its own Save call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.DataProfiling.Services
{
    public class TablesStatsService : ITablesStatsService
    {
        /// <summary>
        /// Every method reaches the stats rows through this unit of work, and each write finishes
        /// with its Save.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public TablesStatsService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public TableStatsRowCountDataObject GetNewestTableStatsData(int tableId)
        {
            // Delegates wholly to the repository, which decides which row counts as newest.
            return unitOfWork.TablesStats.GetNewestTableStatsData(tableId);
        }

        public List<TableStatsRowCountDataObject> GetTablesStatsForDatabase(int databaseId)
        {
            // ToList runs the query here, loading every stats row of every table in the database
            // into memory, across all sources and dates, before any grouping.
            var query = unitOfWork.TablesStats.Query().Where(tableStats => tableStats.Table.DatabaseId == databaseId)
                .ToList();
            // A database with no stats rows yields an empty list rather than null.
            if (query.IsListNullOrEmpty())
                return new List<TableStatsRowCountDataObject>();
            // Keeps one row per table, the one with the latest StatsDatetime, whatever its
            // StatsSource: a table with rows at 10:00 and 12:00 contributes only the 12:00 row.
            var result = query.GroupBy(tableStats => tableStats.TableId)
                ?.Select((group) => group.OrderByDescending(tablesStats => tablesStats.StatsDatetime)?.FirstOrDefault())
                ?.ToList();
            if (result.IsListNullOrEmpty())
                return new List<TableStatsRowCountDataObject>();
            List<TableStatsRowCountDataObject> tableStatsToReturn = new List<TableStatsRowCountDataObject>();
            // Copies each chosen entity field by field into a data object; note that
            // StatsRowCountFiltered maps to RowCountFiltered.
            tableStatsToReturn.AddRange(result.Select(tablesStats => new TableStatsRowCountDataObject()
            {
                TableId = tablesStats.TableId,
                StatsSource = tablesStats.StatsSource,
                RowCount = tablesStats.RowCount,
                CreationDate = tablesStats.CreationDate,
                LastModificationDate = tablesStats.LastModificationDate,
                RowCountFiltered = tablesStats.StatsRowCountFiltered,
                StatsWhereFilter = tablesStats.StatsWhereFilter,
                LastQueryDatetime = tablesStats.LastQueryDatetime,
                NumberOfUserQueries = tablesStats.NumberOfUserQueries,
                LastUserUpdate = tablesStats.LastUserUpdate,
                NumberOfUserUpdates = tablesStats.NumberOfUserUpdates,
                LastLoadTime = tablesStats.LastLoadTime,
                StatsDatetime = tablesStats.StatsDatetime
            }));
            return tableStatsToReturn;
        }

        public void InsertTablesStatsProfiling(int tableId, long? rowCountTotal, long? rowCountFiltered, string statsWhereFilter)
        {
            // The "Profiling" source tag is what UpdateTableProfiling searches for, so rows
            // inserted here are the ones it later overwrites.
            TablesStats tablesStatsModel = new TablesStats()
            {
                TableId = tableId,
                StatsSource = "Profiling",
                RowCount = rowCountTotal,
                StatsRowCountFiltered = rowCountFiltered,
                StatsWhereFilter = statsWhereFilter,
                CreatedBy = LoginStrategy.GetUserName(),
                ModifiedBy = LoginStrategy.GetUserName(),
                StatsDatetime = DateTime.UtcNow
            };
            unitOfWork.TablesStats.Insert(tablesStatsModel);
            // Saved immediately, so each insert is persisted by its own call.
            unitOfWork.Save();
        }

        /// <summary>
        /// Rewrites the table's newest profiling row with the new counts and filter; a table
        /// without a profiling row gets one as InsertTablesStatsProfiling adds it.
        /// </summary>
        public void UpdateTableProfiling(int tableId, long? rowCountTotal, long? rowCountFiltered, string statsWhereFilter)
        {
            // Only profiling rows are candidates; rows from other sources for the same table are
            // never changed here.
            TablesStats tablesStatsModel = unitOfWork.TablesStats.Query()
                .Where(tableStats => tableStats.TableId == tableId && tableStats.StatsSource == "Profiling")
                .OrderByDescending(tableStats => tableStats.StatsDatetime)
                .FirstOrDefault();
            if (tablesStatsModel == null)
            {
                InsertTablesStatsProfiling(tableId, rowCountTotal, rowCountFiltered, statsWhereFilter);
                return;
            }

            tablesStatsModel.RowCount = rowCountTotal;
            tablesStatsModel.StatsRowCountFiltered = rowCountFiltered;
            tablesStatsModel.StatsWhereFilter = statsWhereFilter;
            tablesStatsModel.ModifiedBy = LoginStrategy.GetUserName();
            // Refreshing StatsDatetime keeps this row the newest profiling row, so later updates
            // find it again; CreatedBy is left unchanged.
            tablesStatsModel.StatsDatetime = DateTime.UtcNow;
            unitOfWork.TablesStats.Update(tablesStatsModel);
            unitOfWork.Save();
        }
    }
}
