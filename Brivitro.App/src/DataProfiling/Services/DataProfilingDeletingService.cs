/*
 * Clears column profiling data, in full or by distribution or value section, for one column or a
 * list, and deletes table statistics by table ids or database id. Each column method first clears
 * the section on the in-memory ColumnProfiledDataObject, then clears ProfilingDate,
 * ProfilingDataType and RowCount once nothing is left, and last passes the column ids to the
 * stored-data removal helpers and to the column values and column profile services. The navigation
 * overloads only unwrap their Column and reuse the profiled-object versions. Table statistics go
 * through the unit of work's TablesStats repository.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Brivitro.App.DataProfiling.Services
{
    public partial class DataProfilingDeletingService : IDataProfilingDeletingService
    {
        IUnitOfWork unitOfWork;
        IColumnProfileService columnProfileService;
        IColumnValuesService columnValuesService;

        public DataProfilingDeletingService(
            IUnitOfWork unitOfWork,
            IColumnProfileService columnProfileService,
            ITablesStatsService tablesStatsService,
            IColumnValuesService columnValuesService
            )
        {
            this.unitOfWork = unitOfWork;
            this.columnProfileService = columnProfileService;
            this.columnValuesService = columnValuesService;
        }

        public void RemoveAllProfilingForSingleColumn(ColumnNavigationObject column)
        {
            // A null navigation object or a null Column reaches the other overload as null, which
            // returns without doing anything.
            RemoveAllProfilingForSingleColumn(column?.Column);
        }

        public void RemoveAllProfilingForSingleColumn(ColumnProfiledDataObject columnProfiledDataObject)
        {
            if (columnProfiledDataObject == null)
            {
                return;
            }

            // The in-memory object is cleared before the stored rows are deleted, so the caller's
            // copy matches storage once the call returns.
            columnProfiledDataObject.NullAllProfilingData();
            this.columnValuesService.DeleteColumnListValues(new List<int>() { columnProfiledDataObject.ColumnId });
            RemoveAllProfiling(new List<int>() { columnProfiledDataObject.ColumnId });
        }

        public void RemoveDistributionProfilingForSingleColumn(ColumnNavigationObject column)
        {
            RemoveDistributionProfilingForSingleColumn(column?.Column);
        }

        public void RemoveDistributionProfilingForSingleColumn(ColumnProfiledDataObject column)
        {
            if (column == null)
            {
                return;
            }

            // This section must be cleared before ThereIsNoProfiling is checked, or the check
            // would still see the distribution data and keep the shared fields.
            column.NullDistributionSectionOfProfilingData();

            // The shared date, type and row count fields are reset only when no other profiling
            // section is left.
            if (column.ThereIsNoProfiling())
            {
                column.ProfilingDate = null;
                column.ProfilingDataType = null;
                column.RowCount = null;
            }

            RemoveDistributionProfiling(new List<int>() { column.ColumnId });
        }

        public void RemoveDistributionProfilingForColumns(List<ColumnProfiledDataObject> columns)
        {
            if (columns.IsListNullOrEmpty())
            {
                return;
            }

            // As in the single-column version, every column is cleared before the filter below
            // checks for remaining profiling, so the shared fields are reset only on columns that
            // have nothing left.
            columns.ForEach(columnProfiledDataObject => columnProfiledDataObject.NullDistributionSectionOfProfilingData());
            columns.Where(columnProfiledDataObject => columnProfiledDataObject.ThereIsNoProfiling()).ForEach(column =>
            {
                column.ProfilingDate = null;
                column.ProfilingDataType = null;
                column.RowCount = null;
            });
            List<int> ids = columns.Select(columnProfiledDataObject => columnProfiledDataObject.ColumnId).ToList();
            RemoveDistributionProfiling(ids);
        }

        public void RemoveValueSectionProfilingForSingleColumn(ColumnNavigationObject column)
        {
            RemoveValueSectionProfilingForSingleColumn(column?.Column);
        }

        public void RemoveValueSectionProfilingForSingleColumn(ColumnProfiledDataObject column)
        {
            // ColumnId is used as an int below, so this returns early only when column itself is
            // null.
            if (column?.ColumnId == null)
            {
                return;
            }

            column.NullValueSectionOfProfilingData();
            // Unlike the list version below, this also deletes the column's profiles through the
            // column profile service.
            this.columnValuesService.DeleteColumnListValues(new List<int>() { column.ColumnId });
            this.columnProfileService.DeleteColumnProfiles(new List<int>() { column.ColumnId });

            if (column.ThereIsNoProfiling())
            {
                column.ProfilingDate = null;
                column.ProfilingDataType = null;
                column.RowCount = null;
            }

            RemoveValuesProfiling(new List<int>() { column.ColumnId });
        }

        public void RemoveValueSectionProfilingForColumns(List<ColumnProfiledDataObject> columns)
        {
            if (columns.IsListNullOrEmpty())
            {
                return;
            }

            columns.ForEach(column => column.NullValueSectionOfProfilingData());
            columns.Where(columnProfiledDataObject => columnProfiledDataObject.ThereIsNoProfiling()).ForEach(column =>
            {
                column.ProfilingDate = null;
                column.ProfilingDataType = null;
                column.RowCount = null;
            });
            List<int> ids = columns.Select(column => column.ColumnId).ToList();

            this.columnValuesService.DeleteColumnListValues(ids);
            RemoveValuesProfiling(ids);
        }

        public void DeleteTablesStatsByTableIds(List<int> tableIds)
        {
            if (tableIds.IsListNullOrEmpty())
            {
                return;
            }

            int batchSize = 1000;
            // Ids are deleted in groups of at most 1000, so each query's id list stays bounded.
            // For example, 2500 ids give three DeleteWhere calls with 1000, 1000 and 500 ids.
            foreach (var chunk in tableIds.Chunk(batchSize))
            {
                this.unitOfWork.TablesStats.DeleteWhere(tablesStats => chunk.Contains(tablesStats.TableId));
            }
        }

        public void DeleteTablesStatsByDatabaseId(int databaseId)
        {
            // Rows are matched through the table's DatabaseId, so every table of that database is
            // covered without listing the table ids.
            this.unitOfWork.TablesStats.DeleteWhere(tablesStats => tablesStats.Table.DatabaseId == databaseId);
        }
    }
}
