/*
 * Reads profiling statistics of columns and tables from a source, and supplies the connected row
 * those reads need. GetProfilingDataType first reduces a column's data type to one of four kinds,
 * and that kind picks the statistics queries. CheckProfilingTypeWithDisabled trims a request down
 * to the parts classification allows. GetColumnProfiledDataModelAsync then runs the distribution
 * queries, the values queries or both through the CommandsSet, filling a new result object and
 * setting sample or common values on the column. The standalone helpers build their own
 * CommandsSet from a DatabaseRow, which ReturnConnectedDatabaseRow or ShowConnectionWindow supply.
 * Every query passes the table's statistics filter, or null when that filter is blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Models;
using Brivitro.App.Tools.CommandLine.RefreshProfilingCommand;
using Brivitro.App.Tools.Exceptions;
using Brivitro.DataSources.Base.DataProfiling.Enums;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Commands;
using Brivitro.DataSources.Factories;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.DataProfiling.Tools
{
    /// <summary>
    /// Profiles columns of a source through the source's profiling commands (CommandsSet): the
    /// distribution of a column (row counts of null, empty, distinct and default values, and the
    /// minimum, maximum, average and spread of its values or of their lengths) and its values list
    /// (the most common values, or a random sample). Also connects the source a profiling needs.
    /// </summary>
    public static class DataProfiler
    {
        /// <summary>
        /// These four strings are stored as a column's profiling data type and compared against
        /// GetProfilingDataType's result to choose the statistics queries.
        /// </summary>
        public const string DataTypeNumeric = "NUMERIC";
        public const string DataTypeDate = "DATE";
        public const string DataTypeString = "STRING";
        public const string DataTypeOther = "OTHER";

        /// <summary>
        /// Each entry is compared whole against the lowercased base name, after the size part and "
        /// unsigned" are removed. So "DECIMAL(10,2)" and "int unsigned" are numeric.
        /// </summary>
        private static readonly string[] numericTypes =
        {
            "int", "integer", "bigint", "smallint", "tinyint", "mediumint", "decimal", "numeric", "number", "float",
            "double", "double precision", "real", "money", "smallmoney", "int2", "int4", "int8", "float4", "float8",
            "serial", "bigserial", "smallserial", "byteint"
        };

        /// <summary>
        /// Times the profiling steps in a developing build; null otherwise.
        /// </summary>
        public static ProfilingPerformanceLog ProfilingPerformanceLog { get; set; }

        /// <summary>
        /// What kind of values a data type holds, for choosing the statistics: NUMERIC, DATE,
        /// STRING or OTHER.
        /// </summary>
        public static string GetProfilingDataType(string dataType)
        {
            // A null, empty or whitespace-only type counts as OTHER.
            if (string.IsNullOrWhiteSpace(dataType))
            {
                return DataTypeOther;
            }

            // Example: " VARCHAR(50) " becomes "varchar(50)" and then "varchar". That name is in
            // no numeric entry and contains neither "date" nor "time", but it contains "char", so
            // the result is STRING.
            var baseType = dataType.Trim().ToLowerInvariant();
            var bracket = baseType.IndexOf('(');
            // The test is bracket > 0 rather than >= 0, so a type that starts with "(" is left
            // whole instead of being cut to nothing.
            if (bracket > 0)
            {
                baseType = baseType.Substring(0, bracket).Trim();
            }
            // Only " unsigned" with its leading space is removed, so this works only after the
            // size part is gone, as in "int(11) unsigned" becoming "int".
            baseType = baseType.Replace(" unsigned", string.Empty);

            // The exact numeric match runs before the substring tests, so a numeric name is never
            // reclassified by them.
            if (numericTypes.Contains(baseType))
            {
                return DataTypeNumeric;
            }
            // The order of these tests decides mixed names. Any name containing "date" or "time",
            // such as "datetime2" or "timestamp", is DATE even if it also contains "char" or
            // "text".
            if (baseType.Contains("date") || baseType.Contains("time"))
            {
                return DataTypeDate;
            }
            if (baseType.Contains("char") || baseType.Contains("text") || baseType.Contains("string") || baseType.Contains("clob"))
            {
                return DataTypeString;
            }
            return DataTypeOther;
        }

        /// <summary>
        /// The profiling a column can get when classification blocks part of it: a blocked part is
        /// taken out of the requested type; null when nothing is left.
        /// </summary>
        public static ProfilingType? CheckProfilingTypeWithDisabled(ProfilingType profilingType, ColumnNavigationObject column)
        {
            // A null column counts as having nothing blocked, so the requested type is returned
            // unchanged.
            bool distributionDisabled = column?.DistributionProfilingIsDisabledByClassification == true;
            bool valuesDisabled = column?.ValuesProfilingIsDisabledByClassification == true;
            switch (profilingType)
            {
                case ProfilingType.Distribution:
                    return distributionDisabled ? null : ProfilingType.Distribution;
                case ProfilingType.Values:
                    return valuesDisabled ? null : ProfilingType.Values;
                // Any value other than Distribution or Values loses only its blocked parts. When
                // both parts are blocked, nothing remains and the result is null.
                default:
                    if (distributionDisabled && valuesDisabled)
                    {
                        return null;
                    }
                    if (distributionDisabled)
                    {
                        return ProfilingType.Values;
                    }
                    if (valuesDisabled)
                    {
                        return ProfilingType.Distribution;
                    }
                    return profilingType;
            }
        }

        /// <summary>
        /// Clears the stored results of the parts of the column that classification blocks, with
        /// the clear method given for each part (Distribution, Values).
        /// </summary>
        public static void ClearProfilingDataIfSelectedProfilingTypeIsBlocked(ProfilingType? profilingType, ColumnNavigationObject column,
            Dictionary<ProfilingType, Action<ColumnNavigationObject>> clearMethods)
        {
            // Nothing is cleared without both a column and a map of clear methods.
            if (column == null || clearMethods == null)
            {
                return;
            }

            // A blocked part is cleared unless the request targets only the other part. A null
            // profilingType clears both blocked parts. A part with no entry in clearMethods is
            // skipped.
            if (column.DistributionProfilingIsDisabledByClassification && profilingType != ProfilingType.Values
                && clearMethods.TryGetValue(ProfilingType.Distribution, out var clearDistribution))
            {
                clearDistribution(column);
            }
            if (column.ValuesProfilingIsDisabledByClassification && profilingType != ProfilingType.Distribution
                && clearMethods.TryGetValue(ProfilingType.Values, out var clearValues))
            {
                clearValues(column);
            }
        }

        /// <summary>
        /// Rows of the table left by its statistics filter.
        /// </summary>
        public static async Task<long?> GetTableRowCounterAsync(TableNavigationObject table, CancellationToken cancellationToken, CommandsSet commandsSet)
        {
            // A blank filter is passed as null, so the count then covers every row.
            return await commandsSet.DataProfiling.GetObjectRowsCount(table.Table.Schema, table.Table.Name, cancellationToken,
                string.IsNullOrWhiteSpace(table.StatsWhereFilter) ? null : table.StatsWhereFilter);
        }

        /// <summary>
        /// All rows of the table.
        /// </summary>
        public static async Task<long?> GetTableTotalRowCounterAsync(TableNavigationObject table, CancellationToken cancellationToken, CommandsSet commandsSet)
        {
            // No filter argument is passed, so StatsWhereFilter is ignored and every row is
            // counted.
            return await commandsSet.DataProfiling.GetObjectRowsCount(table.Table.Schema, table.Table.Name, cancellationToken);
        }

        /// <summary>
        /// Profiles one column. A failure other than cancellation is set on the column
        /// (ErrorOccurred, ErrorMessage) and the results read until then are returned.
        /// </summary>
        public static async Task<ColumnProfiledDataObject> GetColumnProfiledDataModelAsync(ColumnNavigationObject column, CommandsSet commandsSet,
            ProfilingDatabaseTypeEnum.ProfilingDatabaseType databaseType, CancellationTokenSource cancellationTokenSource,
            ProfilingProgress profilingProgress, ProfilingType profilingType)
        {
            // Without a token source, the queries cannot be cancelled.
            var token = cancellationTokenSource?.Token ?? CancellationToken.None;
            var table = column.Table.Table;
            var filter = string.IsNullOrWhiteSpace(column.Table.StatsWhereFilter) ? null : column.Table.StatsWhereFilter;
            var dataType = GetProfilingDataType(column.DataType);
            // ProfilingDate is the local time when profiling starts. A column without a values
            // list mode or row count gets TOP and TEN on the result.
            var result = new ColumnProfiledDataObject
            {
                TableId = column.Table.TableId,
                ColumnId = column.ColumnId,
                ProfilingDate = DateTime.Now,
                ProfilingDataType = dataType,
                ValuesListMode = column.ValuesListMode ?? TopAllRandomEnum.TOP,
                ValuesListRowsCount = column.ValuesListRowsCount ?? TopAllRandomEnum.TEN
            };
            // Error state from an earlier run is cleared first, so the flags describe only this
            // call.
            column.ErrorOccurred = false;
            column.ErrorMessage = null;

            try
            {
                var profiling = commandsSet.DataProfiling;
                // Distribution runs for every type except Values. The values part below runs for
                // every type except Distribution, so any other type runs both.
                if (profilingType != ProfilingType.Values)
                {
                    result.RowCount = await profiling.GetObjectRowsCount(table.Schema, table.Name, token, filter);
                    // The null count is summed from the content-type statistics. When those come
                    // back null, the count stays null.
                    result.ValuesNullRowCount = (await profiling.GetAnyFieldValueContentTypesCountsStatistics(table.Schema, table.Name, column.Name, token, filter))
                        ?.Where(x => x.FieldValueContentType == FieldValueContentTypeEnum.FieldValueContentType.Null).Sum(x => x.Count);
                    // This is arithmetic on nullable longs, so a null on either side gives null.
                    // Example: 100 rows, 10 null and 60 distinct give notNullCount 90 and a
                    // non-distinct count of 30.
                    var notNullCount = result.RowCount - result.ValuesNullRowCount;
                    result.ValuesDistinctRowCount = await profiling.GetRecordsWithUniqueValueCount(table.Schema, table.Name, column.Name, token, filter);
                    result.ValuesNondistinctRowCount = notNullCount - result.ValuesDistinctRowCount;
                    try
                    {
                        result.ValuesDefaultRowCount = await profiling.GetRecordsWithDefaultValueCount(table.Schema, table.Name, column.Name, token, filter);
                    }
                    catch (DatasourceOperationNotSupportedException)
                    {
                        // A source without this count (PostgreSQL) leaves it out and profiles the rest.
                    }
                    // Progress advances once after these count queries, once after the type
                    // statistics, and once after the values list.
                    profilingProgress?.QueryRun();

                    // OTHER types get only the counts above, with no min, max or spread.
                    switch (dataType)
                    {
                        case DataTypeNumeric:
                            var numeric = await profiling.GetNumericFieldValuesStatistics(table.Schema, table.Name, column.Name, token, filter);
                            result.ValueMin = numeric?.Minimum;
                            result.ValueMax = numeric?.Maximum;
                            result.ValueAvg = numeric?.Average;
                            result.ValueStddev = numeric?.StandardDeviation;
                            result.ValueVar = numeric?.Variance;
                            break;
                        case DataTypeDate:
                            var dates = await profiling.GetDateFieldValuesStatistics(table.Schema, table.Name, column.Name, token, filter);
                            result.ValueMinDate = dates?.Minimum;
                            result.ValueMaxDate = dates?.Maximum;
                            break;
                        case DataTypeString:
                            var strings = await profiling.GetStringFieldValuesStatistics(table.Schema, table.Name, column.Name, token, filter);
                            result.ValueMinString = strings?.Minimum;
                            result.ValueMaxString = strings?.Maximum;
                            var lengths = await profiling.GetStringFieldValuesLengthStatistics(table.Schema, table.Name, column.Name, token, filter);
                            result.StringLengthMin = lengths?.Minimum;
                            result.StringLengthMax = lengths?.Maximum;
                            result.StringLengthAvg = lengths?.Average;
                            result.StringLengthStddev = lengths?.StandardDeviation;
                            result.StringLengthVar = lengths?.Variance;
                            // Empty rows are the summed count of values with length 0. Only string
                            // columns get ValuesEmptyRowCount.
                            result.ValuesEmptyRowCount = (await profiling.GetStringValuesLenghts(table.Schema, table.Name, column.Name, token, filter))
                                ?.Where(x => x.Value == 0).Sum(x => x.Count);
                            break;
                    }
                    // Marks whether the table's filter limited the distribution results.
                    result.DistributionProfiledWithQueryFilter = filter != null;
                    profilingProgress?.QueryRun();
                }

                if (profilingType != ProfilingType.Distribution)
                {
                    // Cancellation is checked between the two parts, so a cancel during
                    // distribution stops the run before values are read.
                    token.ThrowIfCancellationRequested();
                    if (result.ValuesListMode == TopAllRandomEnum.RANDOM)
                    {
                        // Random sampling needs a row count. The count from the distribution part
                        // is reused; otherwise it is counted now, with the same filter. The sample
                        // goes on the column, not on the result.
                        var rowsCount = result.RowCount ?? await profiling.GetObjectRowsCount(table.Schema, table.Name, token, filter);
                        column.ObjectSampleData = await profiling.GetObjectSampleData(table.Schema, table.Name,
                            new List<Brivitro.DataSources.Base.Models.ProfilingField> { new(column.Name, dataType == DataTypeString, false, false, false) },
                            result.ValuesListRowsCount, token, rowsCount, true, statsWhereFilter: filter);
                    }
                    else
                    {
                        // ALL passes no limit. Otherwise the values list's row count caps how many
                        // values come back.
                        int? maxResults = result.ValuesListMode == TopAllRandomEnum.ALL ? null : result.ValuesListRowsCount;
                        column.FieldMostCommonlyUsedValues = (await GetMostCommonlyUsedValuesAsync(profiling, table.Schema, table.Name, column.Name,
                            dataType, maxResults, token, filter))?.ToList();
                    }
                    result.ValuesProfiledWithQueryFilter = filter != null;
                    profilingProgress?.QueryRun();
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown without marking the column as failed, and
                // ColumnProfiled is not reported for it.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure keeps the partial result: fields read before the error stay
                // set, the rest stay null, and the column carries the message.
                column.ErrorOccurred = true;
                column.ErrorMessage = ex.Message;
            }

            // This is reached both on success and after a caught failure, so each column that is
            // not cancelled counts as profiled exactly once.
            profilingProgress?.ColumnProfiled();
            return result;
        }

        /// <summary>
        /// The column's most common values with their counts, up to maxValues of them.
        /// </summary>
        public static async Task<IEnumerable<StringValueWithCount>> ReturnColumnMostCommonlyUsedValuesAsync(ColumnNavigationObject column,
            DatabaseRow databaseRow, int? maxValues, CancellationTokenSource cancellationTokenSource)
        {
            // A new CommandsSet is built from the row, so the row must already hold a usable
            // connection.
            var commandsSet = GetCommandsSet(databaseRow);
            var table = column.Table.Table;
            var filter = string.IsNullOrWhiteSpace(column.Table.StatsWhereFilter) ? null : column.Table.StatsWhereFilter;
            return await GetMostCommonlyUsedValuesAsync(commandsSet.DataProfiling, table.Schema, table.Name, column.Name,
                GetProfilingDataType(column.DataType), maxValues, cancellationTokenSource?.Token ?? CancellationToken.None, filter);
        }

        /// <summary>
        /// As above, with as many values as the column's values list holds (all values for the
        /// "all" mode).
        /// </summary>
        public static Task<IEnumerable<StringValueWithCount>> ReturnColumnMostCommonlyUsedValuesAsync(ColumnNavigationObject column,
            DatabaseRow databaseRow, CancellationTokenSource cancellationTokenSource)
        {
            // This uses the same defaults as profiling. ALL means no limit; otherwise the stored
            // row count is used, or TEN when none is stored.
            int? maxValues = column.ValuesListMode == TopAllRandomEnum.ALL ? null : column.ValuesListRowsCount ?? TopAllRandomEnum.TEN;
            return ReturnColumnMostCommonlyUsedValuesAsync(column, databaseRow, maxValues, cancellationTokenSource);
        }

        /// <summary>
        /// How many different values the column holds.
        /// </summary>
        public static async Task<long> ReturnColumnUniqueValuesCounterAsync(ColumnNavigationObject column, DatabaseRow databaseRow,
            CancellationTokenSource cancellationTokenSource)
        {
            var commandsSet = GetCommandsSet(databaseRow);
            var table = column.Table.Table;
            var filter = string.IsNullOrWhiteSpace(column.Table.StatsWhereFilter) ? null : column.Table.StatsWhereFilter;
            // The count uses the table's statistics filter, like the profiling run does, so the
            // two counts agree.
            return await commandsSet.DataProfiling.GetRecordsWithUniqueValueCount(table.Schema, table.Name, column.Name,
                cancellationTokenSource?.Token ?? CancellationToken.None, filter);
        }

        /// <summary>
        /// Whether the source can be profiled, and the message to show when it cannot.
        /// </summary>
        public static (bool, string) IsEnabledForDatabaseVersionMessage(DatabaseRow databaseRow)
        {
            // Only the row and its type are checked; no connection is attempted.
            if (databaseRow == null)
            {
                return (false, "The documentation was not found.");
            }

            if (!ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(databaseRow.Type, databaseRow.IsCustomConnector))
            {
                // "this source" is used when the type has no display name.
                return (false, $"Data profiling is not supported for {SharedDatabaseTypeEnum.TypeToStringForDisplay(databaseRow.Type) ?? "this source"}.");
            }
            return (true, null);
        }

        public static void ShowErrorMessageBox(Exception exception, Form owner = null)
        {
            GeneralExceptionHandling.Handle(exception, "Error while profiling data:", owner);
        }

        /// <summary>
        /// Connects the documentation's source with its saved connection settings; when that
        /// fails the user is told why and null is returned.
        /// </summary>
        public static DatabaseRow ShowConnectionWindow(int databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType, Form owner = null, bool showMessages = true)
        {
            // The row is built from the repository record, so it carries the saved connection
            // settings. A given type overrides the stored one.
            var databaseRow = new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(databaseId));
            if (databaseType.HasValue)
            {
                databaseRow.Type = databaseType;
            }

            var result = databaseRow.TryConnection(new DefaultDesktopHandler(owner));
            if (result?.IsSuccess == true)
            {
                return databaseRow;
            }

            // With showMessages false, a failure is still shown when it carries an exception. A
            // failure that has only a message then passes silently.
            if (showMessages || result?.Exception != null)
            {
                // The failure's own exception is shown if there is one. Otherwise an exception is
                // built from the failure's message, or from a default text when there is no
                // message.
                GeneralExceptionHandling.Handle(result?.Exception ?? new InvalidOperationException(result?.Message ?? "Unable to connect to the source."),
                    "Unable to connect to the source of the documentation:", owner);
            }
            return null;
        }

        /// <summary>
        /// The given row when it can connect, otherwise the documentation's row from the
        /// repository connected with its saved settings; null when no connection can be made.
        /// </summary>
        public static DatabaseRow ReturnConnectedDatabaseRow(DatabaseRow databaseRow, int databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType,
            Form owner = null, IExceptionHandler exceptionHandler = null, SplashScreenManager splashScreenManager = null)
        {
            // A given row is tried first, with the caller's handler or a default one. When that
            // fails, or when no row is given, the repository row is used instead.
            if (databaseRow != null)
            {
                var result = databaseRow.TryConnection(exceptionHandler ?? new DefaultDesktopHandler(owner));
                if (result?.IsSuccess == true)
                {
                    return databaseRow;
                }
            }

            // Messages are forced only when no row was given. After a given row fails, only an
            // exception is shown. The type falls back to the given row's type.
            return ShowConnectionWindow(databaseId, databaseType ?? databaseRow?.Type, owner, databaseRow == null);
        }

        private static CommandsSet GetCommandsSet(DatabaseRow databaseRow)
        {
            // The row's type and custom-connector flag choose the profiling commands. These are
            // built with the shared timeout and the row's Connection.
            var profilingDatabaseType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseRow.Type, databaseRow.IsCustomConnector);
            return CommandsFactory.GetDbConnectionCommands(profilingDatabaseType, ConnectionDataHelper.Get(profilingDatabaseType, databaseRow),
                CommandsWithTimeout.Timeout, databaseRow.Connection);
        }

        private static Task<IEnumerable<StringValueWithCount>> GetMostCommonlyUsedValuesAsync(Brivitro.DataSources.Base.Interfaces.IDataProfilingCommandsSet profiling,
            string schema, string name, string fieldName, string dataType, int? maxResults, CancellationToken token, string filter)
        {
            // String columns use the string-specific query; every other kind, including OTHER,
            // uses the generic one.
            return dataType == DataTypeString
                ? profiling.GetStringFieldMostCommonlyUsedValues(schema, name, fieldName, maxResults, token, filter)
                : profiling.GetAnyFieldMostCommonlyUsedValues(schema, name, fieldName, maxResults, token, filter);
        }
    }
}
