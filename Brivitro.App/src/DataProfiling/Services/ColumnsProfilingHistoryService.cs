/*
 * Appends profiling history rows, one per profiled column object, each copied field by field into
 * a new history entity. The three public entry points differ only in which field groups they copy.
 * A full save copies both distribution and value statistics, and each of the other two copies one
 * group. Every entry point also adds the common fields: column, date, data type, row count and
 * user names. Rows are collected in memory first, then inserted and saved in batches of up to
 * 1000. Fields an entry point does not copy keep the entity's defaults.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ColumnsProfilingHistoryDTO = Brivitro.Repository.EntityFrameworkModel.Models.ColumnsProfilingHistory;

namespace Brivitro.App.DataProfiling.Services;

public class ColumnsProfilingHistoryService : IColumnsProfilingHistoryService
{
    private readonly IUnitOfWork unitOfWork;

    public ColumnsProfilingHistoryService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Copies distribution counts, value statistics and common fields; null or empty input writes
    /// nothing and makes no Save call.
    /// </summary>
    public void SaveFullProfilingHistory(List<ColumnProfiledDataObject> columnProfiledDataObjects)
    {
        if (columnProfiledDataObjects.IsListNullOrEmpty())
            return;

        var newColumnsProfilingHistory = new List<ColumnsProfilingHistoryDTO>();
        foreach (var columnsProfilingHistoryObject in columnProfiledDataObjects)
        {
            var columnsProfilingHistoryDTO = new ColumnsProfilingHistoryDTO();
            // The three setters write disjoint sets of fields, so their order does not change the
            // resulting row.
            SetDistributionProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            SetValuesProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            SetCommonProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            newColumnsProfilingHistory.Add(columnsProfilingHistoryDTO);
        }

        InsertRange(newColumnsProfilingHistory);
    }

    /// <summary>
    /// Values-only save: the null, empty, distinct and non-distinct counts and the distribution
    /// filter flag are left at the entity defaults.
    /// </summary>
    public void SaveValuesProfilingHistory(List<ColumnProfiledDataObject> columnProfiledDataObjects)
    {
        if (columnProfiledDataObjects.IsListNullOrEmpty())
            return;

        var newColumnsProfilingHistory = new List<ColumnsProfilingHistoryDTO>();
        foreach (var columnsProfilingHistoryObject in columnProfiledDataObjects)
        {
            var columnsProfilingHistoryDTO = new ColumnsProfilingHistoryDTO();
            SetValuesProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            SetCommonProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            newColumnsProfilingHistory.Add(columnsProfilingHistoryDTO);
        }

        InsertRange(newColumnsProfilingHistory);
    }
    /// <summary>
    /// Distribution-only save: min/max, averages, variance and string length statistics are left at
    /// the entity defaults.
    /// </summary>
    public void SaveDistributionProfilingHistory(List<ColumnProfiledDataObject> columnProfiledDataObjects)
    {
        if (columnProfiledDataObjects.IsListNullOrEmpty())
            return;

        var newColumnsProfilingHistory = new List<ColumnsProfilingHistoryDTO>();
        foreach (var columnsProfilingHistoryObject in columnProfiledDataObjects)
        {
            var columnsProfilingHistoryDTO = new ColumnsProfilingHistoryDTO();
            SetDistributionProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            SetCommonProfiling(columnsProfilingHistoryObject, columnsProfilingHistoryDTO);
            newColumnsProfilingHistory.Add(columnsProfilingHistoryDTO);
        }

        InsertRange(newColumnsProfilingHistory);
    }

    /// <summary>
    /// Each Save covers at most 1000 rows; 2300 rows run as batches of 1000, 1000 and 300, each
    /// saved before the next is queued. The public callers return early on empty input, so this is
    /// never reached with an empty list from them.
    /// </summary>
    private void InsertRange(List<ColumnsProfilingHistoryDTO> columnsProfilingHistories)
    {
        int maxRecordsPerBatch = 1000;
        foreach (var columnsProfilingHistoryChunk in columnsProfilingHistories.Chunk(maxRecordsPerBatch))
        {
            unitOfWork.ColumnsProfilingHistory.InsertRange(columnsProfilingHistoryChunk);
            unitOfWork.Save();
        }
    }

    private void SetValuesProfiling(ColumnProfiledDataObject columnsProfilingHistory, ColumnsProfilingHistoryDTO newColumnsProfilingHistory)
    {
        // Values are copied as they are, with no conversion or validation; numeric, string and
        // date min/max each have their own target fields.
        newColumnsProfilingHistory.ValuesListMode = columnsProfilingHistory.ValuesListMode;
        newColumnsProfilingHistory.ValuesListRowsCount = columnsProfilingHistory.ValuesListRowsCount;
        newColumnsProfilingHistory.ValuesUniqueValues = columnsProfilingHistory.ValuesUniqueValues;
        
        //simple types
        newColumnsProfilingHistory.ValueMin = columnsProfilingHistory.ValueMin;
        newColumnsProfilingHistory.ValueMax = columnsProfilingHistory.ValueMax;
        newColumnsProfilingHistory.ValueAvg = columnsProfilingHistory.ValueAvg;
        newColumnsProfilingHistory.ValueStddev = columnsProfilingHistory.ValueStddev;
        newColumnsProfilingHistory.ValueVar = columnsProfilingHistory.ValueVar;
        newColumnsProfilingHistory.ValueMinString = columnsProfilingHistory.ValueMinString;
        newColumnsProfilingHistory.ValueMaxString = columnsProfilingHistory.ValueMaxString;
        newColumnsProfilingHistory.ValueMinDate = columnsProfilingHistory.ValueMinDate;
        newColumnsProfilingHistory.ValueMaxDate = columnsProfilingHistory.ValueMaxDate;

        //strings
        newColumnsProfilingHistory.StringLengthMin = columnsProfilingHistory.StringLengthMin;
        newColumnsProfilingHistory.StringLengthMax = columnsProfilingHistory.StringLengthMax;
        newColumnsProfilingHistory.StringLengthAvg = columnsProfilingHistory.StringLengthAvg;
        newColumnsProfilingHistory.StringLengthStddev = columnsProfilingHistory.StringLengthStddev;
        newColumnsProfilingHistory.StringLengthVar = columnsProfilingHistory.StringLengthVar;

        // Records whether value statistics were computed under a query filter, separately from the
        // distribution flag set in SetDistributionProfiling.
        newColumnsProfilingHistory.ValuesProfiledWithQueryFilter = columnsProfilingHistory.ValuesProfiledWithQueryFilter;
    }
    private void SetDistributionProfiling(ColumnProfiledDataObject columnsProfilingHistory, ColumnsProfilingHistoryDTO newColumnsProfilingHistory)
    {
        // Null, empty, distinct and non-distinct row counts are copied without checks, so they are
        // not reconciled with RowCount here.
        newColumnsProfilingHistory.ValuesNullRowCount = columnsProfilingHistory.ValuesNullRowCount;
        newColumnsProfilingHistory.ValuesEmptyRowCount = columnsProfilingHistory.ValuesEmptyRowCount;
        newColumnsProfilingHistory.ValuesDistinctRowCount = columnsProfilingHistory.ValuesDistinctRowCount;
        newColumnsProfilingHistory.ValuesNondistinctRowCount = columnsProfilingHistory.ValuesNondistinctRowCount;
        newColumnsProfilingHistory.DistributionProfiledWithQueryFilter = columnsProfilingHistory.DistributionProfiledWithQueryFilter;

    }
    private void SetCommonProfiling(ColumnProfiledDataObject columnsProfilingHistory, ColumnsProfilingHistoryDTO newColumnsProfilingHistory)
    {
        newColumnsProfilingHistory.ColumnId = columnsProfilingHistory.ColumnId;
        // A missing profiling date falls back to DateTime.UtcNow, read once per row, so rows built
        // in one call can differ by a few ticks.
        newColumnsProfilingHistory.ProfilingDate = columnsProfilingHistory.ProfilingDate ?? DateTime.UtcNow;
        newColumnsProfilingHistory.ProfilingDataType = columnsProfilingHistory.ProfilingDataType;
        newColumnsProfilingHistory.RowCount = columnsProfilingHistory.RowCount;
        // Both author fields take the current login user name, so each new history row is created
        // and modified by the same user.
        newColumnsProfilingHistory.ModifiedBy = LoginStrategy.GetUserName();
        newColumnsProfilingHistory.CreatedBy = LoginStrategy.GetUserName();
    }
}
