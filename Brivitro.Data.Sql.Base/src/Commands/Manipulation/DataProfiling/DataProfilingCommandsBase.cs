/*
 * Persists column profiling statistics, column value lists, profile buckets and table row-count
 * stats through commands that the base class resolves per method. Nearly every public method calls
 * GetCommand with its own MethodBase and the caller's optional transaction, chains named
 * parameters and executes the result, so a method's identity is what ties it to its command.
 * Methods come in pairs: a single-column form copies fields from a ColumnProfiledDataObject and
 * keys on columnId, while a multi-column form writes DBNull.Value into the same fields and passes
 * the column IDs as one comma-joined IDS value. The two bulk paths, InsertColumnProfile and
 * InsertValues, build a bulk insert inside RunTransactionally instead of a command, and
 * InsertOrUpdateColumnProfile chains the existence check, the delete and the bulk insert.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.DataProfiling;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Microsoft.Data.SqlClient;
using System.Data.SqlClient;
using System.Collections;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.DataProfiling
{
    /// <summary>
    /// Generic over the provider connection type, which must derive from DbConnection and have a
    /// public parameterless constructor; every member takes an optional DbTransaction and passes it
    /// straight on, so callers can group several of these writes together.
    /// </summary>
    public class DataProfilingCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDataProfilingCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The literal is passed to CommandsBase together with the configuration and is the only
        /// per-class value the base receives here.
        /// </summary>
        public DataProfilingCommandsBase(
            ConfigurationDataBase configurationData) : base(configurationData, @"Manipulation.DataProfiling")
        {
        }

        /// <summary>
        /// Yields null instead of throwing when ConfigurationData is null, because of the
        /// null-conditional access.
        /// </summary>
        public string ConnectionString => ConfigurationData?.ConnectionString;

        /// <summary>
        /// Has the same body as DeleteColumnsProfile; the two differ only in the MethodBase handed
        /// to GetCommand, so which rows are removed depends wholly on the command each method
        /// resolves to.
        /// </summary>
        public void DeleteValuesList(List<int> columnsIds,
            DbTransaction transaction = null)
        {
            // The IDs travel as a single text value rather than one parameter per ID, e.g. [3, 7,
            // 12] becomes "3,7,12"; a null list makes string.Join throw ArgumentNullException
            // while the chain is built, so nothing is executed.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
                .ExecuteNonQueryManaged();
        }

        public void DeleteColumnsProfile(List<int> columnsIds, DbTransaction transaction = null)
        {
            // Duplicates are not removed before joining, e.g. [5, 5] becomes "5,5".
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Writes the full set of row, value and string-length statistics for one column, keyed by
        /// columnId, together with both query-filter flags and refresh_at_import; unlike
        /// UpdateOnlyRowDataInProfilingData it also passes the default-row count.
        /// </summary>
        public void UpdateProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            // Parameter names here are snake_case, while the value-section methods use camelCase
            // for the same fields, so names in one chain can't be assumed to fit another method's
            // command.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profiling_date", column.ProfilingDate)
                .AddParameter("profiling_data_type", column.ProfilingDataType)
                .AddParameter("row_count", column.RowCount)
                .AddParameter("values_null_row_count", column.ValuesNullRowCount)
                .AddParameter("values_empty_row_count", column.ValuesEmptyRowCount)
                .AddParameter("values_distinct_row_count", column.ValuesDistinctRowCount)
                .AddParameter("values_nondistinct_row_count", column.ValuesNondistinctRowCount)
                .AddParameter("values_default_row_count", column.ValuesDefaultRowCount)
                .AddParameter("values_unique_values", column.ValuesUniqueValues)
                .AddParameter("values_list_mode", column.ValuesListMode)
                .AddParameter("values_list_rows_count", column.ValuesListRowsCount)
                .AddParameter("value_min", column.ValueMin)
                .AddParameter("value_max", column.ValueMax)
                .AddParameter("value_avg", column.ValueAvg)
                .AddParameter("value_stddev", column.ValueStddev)
                .AddParameter("value_var", column.ValueVar)
                .AddParameter("value_min_string", column.ValueMinString)
                .AddParameter("value_max_string", column.ValueMaxString)
                .AddParameter("value_min_date", column.ValueMinDate)
                .AddParameter("value_max_date", column.ValueMaxDate)
                .AddParameter("string_length_min", column.StringLengthMin)
                .AddParameter("string_length_max", column.StringLengthMax)
                .AddParameter("string_length_avg", column.StringLengthAvg)
                .AddParameter("string_length_stddev", column.StringLengthStddev)
                .AddParameter("string_length_var", column.StringLengthVar)
                .AddParameter("distributionProfiledWithQueryFilter", column.DistributionProfiledWithQueryFilter)
                .AddParameter("valuesProfiledWithQueryFilter", column.ValuesProfiledWithQueryFilter)
                .AddParameter("refresh_at_import", column.RefreshAtImport)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Resets every profiling statistic to DBNull.Value for many columns at once while still
        /// setting refresh_at_import from the argument; the two query-filter flags are set to false
        /// rather than null.
        /// </summary>
        public void RemoveAllProfilingForColumns(IEnumerable<int> columnsIds, string refreshAtImport, DbTransaction transaction = null)
        {

            // columnsIds is an IEnumerable, so string.Join enumerates it once here; a lazy
            // sequence is evaluated only at this point, after GetCommand and the earlier
            // AddParameter calls have already run.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profiling_date", DBNull.Value)
                .AddParameter("profiling_data_type", DBNull.Value)
                .AddParameter("row_count", DBNull.Value)
                .AddParameter("values_null_row_count", DBNull.Value)
                .AddParameter("values_empty_row_count", DBNull.Value)
                .AddParameter("values_distinct_row_count", DBNull.Value)
                .AddParameter("values_nondistinct_row_count", DBNull.Value)
                .AddParameter("values_default_row_count", DBNull.Value)
                .AddParameter("values_unique_values", DBNull.Value)
                .AddParameter("values_list_mode", DBNull.Value)
                .AddParameter("values_list_rows_count", DBNull.Value)
                .AddParameter("value_min", DBNull.Value)
                .AddParameter("value_max", DBNull.Value)
                .AddParameter("value_avg", DBNull.Value)
                .AddParameter("value_stddev", DBNull.Value)
                .AddParameter("value_var", DBNull.Value)
                .AddParameter("value_min_string", DBNull.Value)
                .AddParameter("value_max_string", DBNull.Value)
                .AddParameter("value_min_date", DBNull.Value)
                .AddParameter("value_max_date", DBNull.Value)
                .AddParameter("string_length_min", DBNull.Value)
                .AddParameter("string_length_max", DBNull.Value)
                .AddParameter("string_length_avg", DBNull.Value)
                .AddParameter("string_length_stddev", DBNull.Value)
                .AddParameter("string_length_var", DBNull.Value)
                .AddParameter("distributionProfiledWithQueryFilter", false)
                .AddParameter("valuesProfiledWithQueryFilter", false)
                .AddParameter("refresh_at_import", refreshAtImport)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Passes only the value-list mode, its row count and the values filter flag for one
        /// column, so no other statistic of the column is supplied to the command.
        /// </summary>
        public void UpdateOnlyValuesListDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {

            // modified_by is read from LoginStrategy at call time, so the name recorded is whoever
            // is logged in when this runs.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("values_list_mode", column.ValuesListMode)
                .AddParameter("values_list_rows_count", column.ValuesListRowsCount)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .AddParameter("valuesProfiledWithQueryFilter", column.ValuesProfiledWithQueryFilter)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Row-section counterpart of UpdateProfilingData: passes the date, data type, the four row
        /// counts and the distribution filter flag for one column, but not the default-row count or
        /// any value or string-length statistic.
        /// </summary>
        public void UpdateOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {

            // Uses "profilingDataType" where UpdateProfilingData uses "profiling_data_type", so
            // the two chains are not interchangeable.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profiling_date", column.ProfilingDate)
                .AddParameter("profilingDataType", column.ProfilingDataType)
                .AddParameter("row_count", column.RowCount)
                .AddParameter("values_null_row_count", column.ValuesNullRowCount)
                .AddParameter("values_empty_row_count", column.ValuesEmptyRowCount)
                .AddParameter("values_distinct_row_count", column.ValuesDistinctRowCount)
                .AddParameter("values_nondistinct_row_count", column.ValuesNondistinctRowCount)
                .AddParameter("distributionProfiledWithQueryFilter", column.DistributionProfiledWithQueryFilter)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Multi-column form of UpdateOnlyRowDataInProfilingData: the same parameter names, each
        /// set to DBNull.Value, with the distribution filter flag forced to false and the columns
        /// passed as IDS instead of columnId.
        /// </summary>
        public void UpdateColumnsOnlyRowDataInProfilingData(List<int> columnsIds, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profiling_date", DBNull.Value)
                .AddParameter("profilingDataType", DBNull.Value)
                .AddParameter("row_count", DBNull.Value)
                .AddParameter("values_null_row_count", DBNull.Value)
                .AddParameter("values_empty_row_count", DBNull.Value)
                .AddParameter("values_distinct_row_count", DBNull.Value)
                .AddParameter("values_nondistinct_row_count", DBNull.Value)
                .AddParameter("distributionProfiledWithQueryFilter", false)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Replaces a column's profile buckets: existing rows for the column are deleted first so a
        /// rerun does not leave a second copy, then the new buckets are bulk inserted.
        /// </summary>
        public void InsertOrUpdateColumnProfile(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            // The check, the delete and the insert run within the caller's transaction when one
            // is given.
            if (CheckColumnProfileExist(column.ColumnId, transaction))
            {
                // The delete is skipped when the check finds no profile, saving a statement.
                DeleteColumnProfile(column.ColumnId, transaction);
            }

            // The return comes after the delete, so a null ColumnProfile still removes the old
            // rows and leaves the column with no profile instead of keeping it.
            if (column.ColumnProfile is null) { return; }

            // Each item's own ColumnId is what InsertColumnProfile writes, not column.ColumnId, so
            // an item carrying a different ID is inserted under that ID.
            var columnProfilesArray = column.ColumnProfile.ToArray();
            // An empty ColumnProfile reaches here as a zero-length array rather than returning
            // early as null does.
            InsertColumnProfile(columnProfilesArray, transaction);
        }

        /// <summary>
        /// Returns whether the command finds any profile row for the column;
        /// ExecuteForIfExistsManaged turns the command's result into the bool.
        /// </summary>
        public bool CheckColumnProfileExist(int columnId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("column_id", columnId)
                .ExecuteForIfExistsManaged();
        }

        /// <summary>
        /// Removes the profile rows of a single column by column_id; InsertOrUpdateColumnProfile
        /// calls it before reinserting.
        /// </summary>
        public void DeleteColumnProfile(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("column_id", columnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Bulk inserts profile buckets into column_profile in one operation instead of issuing one
        /// command per item.
        /// </summary>
        public void InsertColumnProfile(ColumnProfileObject[] items, DbTransaction transaction = null)
        {
            // RunTransactionally receives the caller's transaction and hands the bulk insert the
            // transaction it should use, named internalTransaction here; all rows go through that
            // one transaction.
            RunTransactionally(internalTransaction =>
            {
                // value_min and value_max are declared as float (single precision), and created_by
                // and modified_by ignore the item, so every row is stamped with the name
                // LoginStrategy returns rather than anything from the item.
                CreateBulkInsertOperation<ColumnProfileObject>("column_profile")
                    .AddField("column_id", typeof(int), x => x.ColumnId)
                    .AddField("type", typeof(string), x => x.Type)
                    .AddField("group_label", typeof(string), x => x.GroupLabel)
                    .AddField("value_min", typeof(float), x => x.ValueMin)
                    .AddField("value_max", typeof(float), x => x.ValueMax)
                    .AddField("value_sort", typeof(int), x => x.ValueSort)
                    .AddField("row_count", typeof(int), x => x.RowCount)
                    .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                    .BulkInsertObjects(items, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Value-section update for one column: passes date, data type, row count, value-list data,
        /// numeric, string and date min/max and the string-length statistics, but none of the null,
        /// empty, distinct or default counts.
        /// </summary>
        public void UpdateOnlyValueSectionDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {

            // These names are camelCase, unlike the snake_case names of UpdateProfilingData, while
            // modified_by keeps the snake_case form.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profilingDate", column.ProfilingDate)
                .AddParameter("profilingDataType", column.ProfilingDataType)
                .AddParameter("rowCount", column.RowCount)
                .AddParameter("valuesListMode", column.ValuesListMode)
                .AddParameter("valuesListRowsCount", column.ValuesListRowsCount)
                .AddParameter("valuesUniqueValues", column.ValuesUniqueValues)
                .AddParameter("valueMin", column.ValueMin)
                .AddParameter("valueMax", column.ValueMax)
                .AddParameter("valueAvg", column.ValueAvg)
                .AddParameter("valueStddev", column.ValueStddev)
                .AddParameter("valueVar", column.ValueVar)
                .AddParameter("valueMinString", column.ValueMinString)
                .AddParameter("valueMaxString", column.ValueMaxString)
                .AddParameter("valueMinDate", column.ValueMinDate)
                .AddParameter("valueMaxDate", column.ValueMaxDate)
                .AddParameter("stringLengthMin", column.StringLengthMin)
                .AddParameter("stringLengthMax", column.StringLengthMax)
                .AddParameter("stringLengthAvg", column.StringLengthAvg)
                .AddParameter("stringLengthStddev", column.StringLengthStddev)
                .AddParameter("stringLengthVar", column.StringLengthVar)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .AddParameter("ValuesProfiledWithQueryFilter", column.ValuesProfiledWithQueryFilter)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Multi-column form of the value-section update: the same names are set to DBNull.Value
        /// and the values filter flag to false, with the columns passed as IDS.
        /// </summary>
        public void UpdateColumnsOnlyValueSectionDataInProfilingData(List<int> columnsIds, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profilingDate", DBNull.Value)
                .AddParameter("profilingDataType", DBNull.Value)
                .AddParameter("rowCount", DBNull.Value)
                .AddParameter("valuesListMode", DBNull.Value)
                .AddParameter("valuesListRowsCount", DBNull.Value)
                .AddParameter("valuesUniqueValues", DBNull.Value)
                .AddParameter("valueMin", DBNull.Value)
                .AddParameter("valueMax", DBNull.Value)
                .AddParameter("valueAvg", DBNull.Value)
                .AddParameter("valueStddev", DBNull.Value)
                .AddParameter("valueVar", DBNull.Value)
                .AddParameter("valueMinString", DBNull.Value)
                .AddParameter("valueMaxString", DBNull.Value)
                .AddParameter("valueMinDate", DBNull.Value)
                .AddParameter("valueMaxDate", DBNull.Value)
                .AddParameter("stringLengthMin", DBNull.Value)
                .AddParameter("stringLengthMax", DBNull.Value)
                .AddParameter("stringLengthAvg", DBNull.Value)
                .AddParameter("stringLengthStddev", DBNull.Value)
                .AddParameter("stringLengthVar", DBNull.Value)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
                .AddParameter("ValuesProfiledWithQueryFilter", false)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The values written come from the object, so the caller must have set them to the
        /// cleared state; only the filter flag is forced to false here.
        /// </summary>
        public void ClearOnlyValueSectionInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            // Unlike UpdateOnlyValueSectionDataInProfilingData this passes no profiling date, data
            // type or row count, so clearing the value section does not supply those three.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("valuesListMode", column.ValuesListMode)
                .AddParameter("valuesListRowsCount", column.ValuesListRowsCount)
                .AddParameter("valuesUniqueValues", column.ValuesUniqueValues)
                .AddParameter("valueMin", column.ValueMin)
                .AddParameter("valueMax", column.ValueMax)
                .AddParameter("valueAvg", column.ValueAvg)
                .AddParameter("valueStddev", column.ValueStddev)
                .AddParameter("valueVar", column.ValueVar)
                .AddParameter("valueMinString", column.ValueMinString)
                .AddParameter("valueMaxString", column.ValueMaxString)
                .AddParameter("valueMinDate", column.ValueMinDate)
                .AddParameter("valueMaxDate", column.ValueMaxDate)
                .AddParameter("stringLengthMin", column.StringLengthMin)
                .AddParameter("stringLengthMax", column.StringLengthMax)
                .AddParameter("stringLengthAvg", column.StringLengthAvg)
                .AddParameter("stringLengthStddev", column.StringLengthStddev)
                .AddParameter("stringLengthVar", column.StringLengthVar)
                .AddParameter("valuesProfiledWithQueryFilter", false)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Multi-column form of ClearOnlyValueSectionInProfilingData: the same names set to
        /// DBNull.Value and the flag to false, keyed by IDS instead of columnId.
        /// </summary>
        public void ClearColumnsOnlyValueSectionInProfilingData(List<int> columnsIds, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("valuesListMode", DBNull.Value)
                .AddParameter("valuesListRowsCount", DBNull.Value)
                .AddParameter("valuesUniqueValues", DBNull.Value)
                .AddParameter("valueMin", DBNull.Value)
                .AddParameter("valueMax", DBNull.Value)
                .AddParameter("valueAvg", DBNull.Value)
                .AddParameter("valueStddev", DBNull.Value)
                .AddParameter("valueVar", DBNull.Value)
                .AddParameter("valueMinString", DBNull.Value)
                .AddParameter("valueMaxString", DBNull.Value)
                .AddParameter("valueMinDate", DBNull.Value)
                .AddParameter("valueMaxDate", DBNull.Value)
                .AddParameter("stringLengthMin", DBNull.Value)
                .AddParameter("stringLengthMax", DBNull.Value)
                .AddParameter("stringLengthAvg", DBNull.Value)
                .AddParameter("stringLengthStddev", DBNull.Value)
                .AddParameter("stringLengthVar", DBNull.Value)
                .AddParameter("valuesProfiledWithQueryFilter", false)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Takes only the table ID; unlike most writes here it records no modified_by.
        /// </summary>
        public void DeleteRowCountsTableStats(int tableId, DbTransaction transaction = null)
        {

            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Adds one row-count stats record for a table, with both created_by and modified_by from
        /// the current login and the stats where-filter text sent as a parameter value.
        /// </summary>
        public void InsertTablesStatsRow(TableStatsRowCountDataObject tableStatsRowCountDataObject,
            DbTransaction transaction = null)
        {

            // The object's RowCount is sent as rowCountTotal, and the creation and modification
            // dates come from the object, not from the clock.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableStatsRowCountDataObject.TableId)
                .AddParameter("statsSource", tableStatsRowCountDataObject.StatsSource)
                .AddParameter("rowCountTotal", tableStatsRowCountDataObject.RowCount)
                .AddParameter("rowCountFiltered", tableStatsRowCountDataObject.RowCountFiltered)
                .AddParameter("creationDate", tableStatsRowCountDataObject.CreationDate)
                .AddParameter("lastModificationDate", tableStatsRowCountDataObject.LastModificationDate)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("statWhereFilter", tableStatsRowCountDataObject.StatsWhereFilter)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Updates the counts and their source for one table keyed by tableId; the where-filter is
        /// not passed here, since UpdateStatsWhereFilter sets it on its own.
        /// </summary>
        public void UpdateTableRowsStats(TableStatsRowCountDataObject tableStatsRowCountDataObject,
            DbTransaction transaction = null)
        {
            // The timestamp is DateTime.Now, the local time of the application machine, not a
            // value from the object or the database.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableStatsRowCountDataObject.TableId)
                .AddParameter("statsDatetime", DateTime.Now)
                .AddParameter("statsRowCountTotal", tableStatsRowCountDataObject.RowCount)
                .AddParameter("statsRowCountFiltered", tableStatsRowCountDataObject.RowCountFiltered)
                .AddParameter("statsSource", tableStatsRowCountDataObject.StatsSource)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Passes only tableId and modified_by; what gets cleared is decided entirely by the
        /// command this method resolves to.
        /// </summary>
        public void ClearTableRowsStats(int tableId, DbTransaction transaction = null)
        {

            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Bulk inserts a column's value list into column_values; columnId and type come from the
        /// arguments and are the same for every row, while value and count come from each item.
        /// </summary>
        public void InsertValues(int columnId, string type, ColumnValueObject[] items, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Null values and null counts become DBNull.Value; the (object) cast lets ?? mix a
                // string with DBNull, and an item with Count 42 is stored as 42 while one with no
                // count is stored as null.
                CreateBulkInsertOperation<ColumnValueObject>("column_values")
                    .AddField("column_id", typeof(int), x => columnId)
                    .AddField("value", typeof(string), x => x.Value ?? (object)DBNull.Value)
                    .AddField("type", typeof(char), x => type)
                    .AddField("row_count", typeof(long), x => x.Count.HasValue ? x.Count.Value : DBNull.Value)
                    .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                    .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                    .BulkInsertObjects(items, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Row-section clear for one column: the counts come from the object, so the caller sets
        /// the cleared values; only the distribution filter flag is forced to false, and no
        /// profiling date or data type is passed.
        /// </summary>
        public void ClearOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {

            // The flag name here is distribution_profiled_with_query_filter, not
            // distributionProfiledWithQueryFilter as in the update methods.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("row_count", column.RowCount)
                .AddParameter("values_null_row_count", column.ValuesNullRowCount)
                .AddParameter("values_empty_row_count", column.ValuesEmptyRowCount)
                .AddParameter("values_distinct_row_count", column.ValuesDistinctRowCount)
                .AddParameter("values_nondistinct_row_count", column.ValuesNondistinctRowCount)
                .AddParameter("distribution_profiled_with_query_filter", false)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
               .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Multi-column form of ClearOnlyRowDataInProfilingData: each count set to DBNull.Value and
        /// the flag to false, with the columns passed as IDS.
        /// </summary>
        public void ClearColumnsOnlyRowDataInProfilingData(List<int> columnsIds, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("row_count", DBNull.Value)
                .AddParameter("values_null_row_count", DBNull.Value)
                .AddParameter("values_empty_row_count", DBNull.Value)
                .AddParameter("values_distinct_row_count", DBNull.Value)
                .AddParameter("values_nondistinct_row_count", DBNull.Value)
                .AddParameter("distribution_profiled_with_query_filter", false)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddCustomParameter("IDS", string.Join(',', columnsIds))
               .ExecuteNonQueryManaged();
        }


        /// <summary>
        /// The mode string is passed on unchecked; any check on its value is left to the command.
        /// </summary>
        public void SetDataProfilingKillerSwitchMode(string mode, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("mode", mode)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Updates a column's title and description, then lets SetCustomFieldsForUpdate add further
        /// parameters for the item before anything runs.
        /// </summary>
        public void UpdateColumn(Column item, DbTransaction transaction = null)
        {
            // The command is kept in a variable instead of executing at the end of the chain,
            // because it has to be extended first.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            // Must stay before ExecuteNonQueryManaged; called after execution, the parameters it
            // adds would never reach the command that ran.
            SetCustomFieldsForUpdate(command, item, true);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sets the table's stats where-filter text; unlike most writes here it records no
        /// modified_by.
        /// </summary>
        public void UpdateStatsWhereFilter(int tableId, string statsWhereFilter, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("stats_where_filter", statsWhereFilter)
                .ExecuteNonQueryManaged()
            ;
        }

        /// <summary>
        /// Records a full snapshot of one column's statistics, including every row count, the value
        /// and string-length statistics and both filter flags, together with creation and
        /// modification stamps.
        /// </summary>
        public void SaveNavColumnProfilingHistory(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            // creation_date and last_modification_date come from two separate DateTime.Now reads,
            // so they can differ slightly; both are the application's local time.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profilingDate", column.ProfilingDate)
                .AddParameter("profilingDataType", column.ProfilingDataType)
                .AddParameter("rowCount", column.RowCount)
                .AddParameter("valuesListMode", column.ValuesListMode)
                .AddParameter("valuesListRowsCount", column.ValuesListRowsCount)
                .AddParameter("valuesUniqueValues", column.ValuesUniqueValues)
                .AddParameter("valueMin", column.ValueMin)
                .AddParameter("valueMax", column.ValueMax)
                .AddParameter("valueAvg", column.ValueAvg)
                .AddParameter("valueStddev", column.ValueStddev)
                .AddParameter("valueVar", column.ValueVar)
                .AddParameter("valueMinString", column.ValueMinString)
                .AddParameter("valueMaxString", column.ValueMaxString)
                .AddParameter("valueMinDate", column.ValueMinDate)
                .AddParameter("valueMaxDate", column.ValueMaxDate)
                .AddParameter("stringLengthMin", column.StringLengthMin)
                .AddParameter("stringLengthMax", column.StringLengthMax)
                .AddParameter("stringLengthAvg", column.StringLengthAvg)
                .AddParameter("stringLengthStddev", column.StringLengthStddev)
                .AddParameter("stringLengthVar", column.StringLengthVar)
                .AddParameter("valuesEmptyRowCount", column.ValuesEmptyRowCount)
                .AddParameter("valuesDistinctRowCount", column.ValuesDistinctRowCount)
                .AddParameter("valuesNondistinctRowCount", column.ValuesNondistinctRowCount)
                .AddParameter("valuesDefaultRowCount", column.ValuesDefaultRowCount)
                .AddParameter("valuesNullRowCount", column.ValuesNullRowCount)
                .AddParameter("valuesProfiledWithQueryFilter", column.ValuesProfiledWithQueryFilter)
                .AddParameter("distributionProfiledWithQueryFilter", column.DistributionProfiledWithQueryFilter)
                .AddParameter("creation_date", DateTime.Now)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("last_modification_date", DateTime.Now)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }
    }
}
