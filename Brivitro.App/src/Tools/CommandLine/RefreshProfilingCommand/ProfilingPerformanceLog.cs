/*
 * Records timings for a profiling run and writes them to a log as summary totals and as one CSV
 * row per column. One stopwatch feeds four running totals: MeasuredOperationStarted restarts it,
 * and each matching Ended call adds the time since that restart. A second stopwatch times single
 * column steps the same way. ColumnProfilingStarted creates the record for a column, keyed by its
 * id. The step, error and end calls index that dictionary directly, so they throw
 * KeyNotFoundException for a column that was never started.
 */
using System.Collections.Generic;
using Brivitro.App.DataProfiling.Enums;
using System.Text;
using Brivitro.App.DataProfiling.Models;
using Brivitro.Helpers.Extensions;
using System;
using System.Diagnostics;

namespace Brivitro.App.Tools.CommandLine.RefreshProfilingCommand;
public class ProfilingPerformanceLog
{
    private readonly Dictionary<int, ColumnProfilingData> columnsProfilingData = [];

    private readonly Stopwatch columnStepsStopwatch = new();
    private readonly Stopwatch measuredOperationsStopwatch = new();

    private TimeSpan totalProfileTables;
    private TimeSpan totalProfileColumns;
    private TimeSpan totalSaveData;
    private TimeSpan totalSaveHistory;

    internal void MeasuredOperationStarted() => measuredOperationsStopwatch.Restart();
    internal void ColumnStepStarted() => columnStepsStopwatch.Restart();
    /// <summary>
    /// The stopwatch keeps running after Elapsed is read. If two Ended methods are called after one
    /// start, the shared time is counted in both totals.
    /// </summary>
    internal void TableProfilingEnded() => totalProfileTables += measuredOperationsStopwatch.Elapsed;
    internal void GetColumnProfilingEnded() => totalProfileColumns += measuredOperationsStopwatch.Elapsed;
    internal void SaveProfiledDataEnded() => totalSaveData += measuredOperationsStopwatch.Elapsed;
    internal void SaveProfilingHistoryEnded() => totalSaveHistory += measuredOperationsStopwatch.Elapsed;
    /// <summary>
    /// Stores the seconds since the latest ColumnStepStarted under this step through AddOrGet.
    /// </summary>
    internal void ColumnStepEnded(int columnId, ColumnProfilingStep step) => columnsProfilingData[columnId].StepsLog.AddOrGet(step, d => columnStepsStopwatch.Elapsed.TotalSeconds);

    /// <summary>
    /// WithQueryFilter is true when either the distribution or the values were profiled with a
    /// query filter. StartDate is taken in local time.
    /// </summary>
    internal void ColumnProfilingStarted(ColumnNavigationObject columnNavigationObject) =>
        columnsProfilingData.AddOrGet(columnNavigationObject.ColumnId, dictionary => new ColumnProfilingData
        {
            StartDate = DateTime.Now,
            TableName = columnNavigationObject.TableName,
            ColumnName = columnNavigationObject.DisplayName,
            ProfilingType = columnNavigationObject.ProfilingType,
            DataType = columnNavigationObject.DataType,
            WithQueryFilter = columnNavigationObject.DistributionProfiledWithQueryFilter 
                              || columnNavigationObject.ValuesProfiledWithQueryFilter
        });

    internal void LogErrorInColumnProfiling(int columnId, string errorMessage) => columnsProfilingData[columnId].ErrorMessage = errorMessage;

    internal void ColumnProfilingEnded(int columnId) => columnsProfilingData[columnId].EndDate = DateTime.Now;

    /// <summary>
    /// All values are in seconds. The last line sums data and history saving, so 2.5 s and 1.5 s
    /// give 4.
    /// </summary>
    internal void LogMeasuredOperations(Tools.Log log)
    {
        log?.Write(string.Empty);
        log?.Write($"Total profiling tables time: {totalProfileTables.TotalSeconds}");
        log?.Write($"Total profiling columns time: {totalProfileColumns.TotalSeconds}");
        log?.Write($"Total save profiling data time: {totalSaveData.TotalSeconds}");
        log?.Write($"Total save profiling history time: {totalSaveHistory.TotalSeconds}");
        log?.Write($"Total save (data + history) time: {(totalSaveData + totalSaveHistory).TotalSeconds}");
    }

    internal void LogColumnProfilingData(Tools.Log log)
    {
        log?.Write(string.Empty);
        log.WriteSimple(ColumnProfilingData.GetCSVHeaders());
        foreach (var columnProfilingData in columnsProfilingData.Values)
        {
            log.WriteSimple(columnProfilingData.ToCsvLine());
        }
    }

    /// <summary>
    /// Declaration order sets the order of the step columns in both the header and each row, since
    /// both enumerate this enum.
    /// </summary>
    public enum ColumnProfilingStep
    {
        GetStringFieldValueContentTypesCountsStatistics,
        GetAnyFieldValueContentTypesCountsStatistics,
        GetColumnRowsCount,
        GetObjectSampleData,
        GetNumericFieldValuesStatistics,
        GetStringFieldValuesStatistics,
        GetStringFieldValuesLengthStatistics,
        GetRecordsWithUniqueValueCount,
        GetStringFieldMostCommonlyUsedValues,
        GetAnyFieldMostCommonlyUsedValues,
        GetStringValuesLenghts,
        GetDateFieldValuesStatistics,
        GetDateValuesHours,
        GetDateValuesDayOfWeeks,
        GetDateValuesYears,
        GetDateValuesMonths,
        GetFieldValuesDistributionAsync
    }

    private class ColumnProfilingData
    {
        public DateTime StartDate { get; internal set; }

        public DateTime EndDate { get; internal set; }

        public string TableName { get; internal set; }

        public object ColumnName { get; internal set; }

        public bool WithQueryFilter { get; internal set; }

        public string DataType { get; internal set; }

        public ProfilingType ProfilingType { get; internal set; }

        public string ErrorMessage { get; internal set; }

        /// <summary>
        /// If EndDate was never set it stays default(DateTime), and the duration then comes out as
        /// a large negative number.
        /// </summary>
        public double TotalDuration => (EndDate - StartDate).TotalSeconds;

        /// <summary>
        /// Holds seconds per step. Steps that were never ended are written as 0.
        /// </summary>
        public Dictionary<ColumnProfilingStep, double> StepsLog { get; } = [];

        /// <summary>
        /// Each field is appended on its own line, and the line breaks are then turned into
        /// delimiters. The row therefore ends with a trailing delimiter: TableName "T" and
        /// ColumnName "C" give a row beginning "T;C;".
        /// </summary>
        public string ToCsvLine(char delimiter = ';')
        {
            // Chooses what replaces the delimiter inside the error message: '|' normally, or ','
            // when the delimiter itself is '|'.
            var anotherDelimiter = delimiter == '|' ? ',' : '|';
            var result = new StringBuilder();
            result.AppendLine($"{TableName}");
            result.AppendLine($"{ColumnName}");
            result.AppendLine($"{DataType}");
            result.AppendLine($"{WithQueryFilter}");
            result.AppendLine($"{ProfilingType}");
            result.AppendLine($"{StartDate}");
            result.AppendLine($"{EndDate}");
            result.AppendLine($"{TotalDuration}");
            // Line breaks become spaces and delimiters become the replacement character, so a
            // message cannot split the row. A null message gives an empty field.
            result.AppendLine($"{ErrorMessage?.Replace(Environment.NewLine, " ")?.Replace(delimiter, anotherDelimiter)}");
            
            foreach (ColumnProfilingStep step in Enum.GetValues(typeof(ColumnProfilingStep)))
            {
                result.AppendLine($"{StepsLog.GetValueOrDefault(step, 0)}");
            }

            return result.ToString().Replace(Environment.NewLine, delimiter.ToString());
        }

        /// <summary>
        /// Lists the fields in the same order as ToCsvLine, which also uses ';' by default.
        /// </summary>
        internal static string GetCSVHeaders() =>
            "TableName;ColumnName;DataType;WithQueryFilter;ProfilingType;StartDate;EndDate;Duration [s];ErrorMessage;" +
            string.Join(';', Enum.GetValues<ColumnProfilingStep>());
    }
}
