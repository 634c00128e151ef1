/*
 * Builds and runs SQL profiling queries against a single table or view through a DbConnection
 * subtype: row counts, sample rows, per-column statistics, most common values, value lengths and
 * date-part counts. Every query method follows the same path. It hands a delegate to the inherited
 * ExecuteWithSetup along with the caller's token and optional transaction, picks a command with
 * GetCommand by the name MethodName.GetMethodName() returns, fills text placeholders such as
 * FIELD_NAME, OBJECT_NAME and ROW_FILTER with fragments from the shared QueryBuilderHelpers, and
 * maps the result to a scalar, one object or a list. GetFieldNames and GetNotNullQueryPart serve
 * only the multi-column sample query. Operations a source cannot provide throw or return fixed
 * answers, and nearly every member is virtual so a provider-specific subclass can replace it.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling;

/// <summary>
/// Generic over the concrete connection type, which must derive from DbConnection and have a
/// parameterless constructor; the base class uses that type to create or wrap connections.
/// </summary>
public class DataProfilingCommandsSetBase<ConnectionType> : CommandsBase<ConnectionType>, IDataProfilingCommandsSet
where ConnectionType : System.Data.Common.DbConnection, new()
{
    /// <summary>
    /// Dialect helper shared by every method here; it produces quoted field and object names,
    /// casts, literals, row limits and sampling clauses, so SQL syntax differences stay out of this
    /// class.
    /// </summary>
    protected Brivitro.DataSources.QueryBuilders.Interfaces.IQueryBuilderHelpers QueryBuilderHelpers { get; }

    /// <summary>
    /// The base receives the configuration, the fixed set name "DataProfiling" and an optional
    /// existing connection; a null connection is the default.
    /// </summary>
    public DataProfilingCommandsSetBase(ConfigurationDataBase configurationData, Brivitro.DataSources.QueryBuilders.Interfaces.IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
        : base(configurationData, "DataProfiling", connection)
    {
        // Stored once and never reassigned, so all queries built by one instance use the same
        // dialect.
        QueryBuilderHelpers = queryBuilderHelpers;
    }

    /// <summary>
    /// Builds the WHERE fragment for the sample query by joining one per-field predicate with AND.
    /// An empty list or a false flag yields "1 = 1", which keeps the template valid whatever else
    /// it contains. Example: a string field x and a numeric field y with the flag set give "x IS
    /// NOT NULL AND x &lt;&gt; '' AND y IS NOT NULL", with names quoted by the helper.
    /// </summary>
    protected virtual string GetNotNullQueryPart(List<ProfilingField> fieldNames, bool returnOnlyNotNullValues)
    {
        // The empty-list check comes first because string.Join over no fields would return an
        // empty string and leave the placeholder with no predicate.
        if (fieldNames?.Count == 0 || !returnOnlyNotNullValues)
            return "1 = 1";
        // Each field goes through the single-field overload, so overriding that overload changes
        // every part of the joined predicate.
        return string.Join(" AND ", fieldNames
            .Select(x => GetNotNullQueryPart(x, returnOnlyNotNullValues)));
    }

    /// <summary>
    /// Builds the predicate for one column. Fields that need conversion are tested after the cast,
    /// and string fields must also be non-empty; any other field only has to be non-null.
    /// </summary>
    protected virtual string GetNotNullQueryPart(ProfilingField fieldName, bool returnOnlyNotNullValues)
    {
        // Returns the always-true predicate so callers can drop it into a WHERE clause unchanged
        // when filtering is off.
        if (!returnOnlyNotNullValues)
            return "1 = 1";

        // The name is quoted by the dialect helper before any wrapping, so the cast below operates
        // on a valid identifier.
        string field = QueryBuilderHelpers.GetFieldName(fieldName.FieldName);
        // Produces text of the form TRYCAST(field ASVARCHAR), using the helper's function name and
        // its AS-varchar text. The null and empty checks then apply to the converted value, and
        // rows whose value cannot be converted count as null.
        if (fieldName.IsTypeToConvertInSqlServer)
            field = $"{QueryBuilderHelpers.GetTryCastFunctionName()}({field} {QueryBuilderHelpers.GetASVarcharFunctionName()})";

        // For strings the empty-text test is added, so blank values are dropped along with nulls;
        // this branch is reached for converted fields too when they are also flagged as strings.
        if (fieldName.IsString)
            return $"{field} IS NOT NULL AND {field} <> ''";
        return $"{field} IS NOT NULL";
    }

    /// <summary>
    /// Builds the SELECT list for the sample query, one entry per field in list order and separated
    /// by ", ". The order matters because GetObjectSampleData pairs the returned row values with
    /// the field names by position. The first matching flag wins. Encrypted is checked first, then
    /// disabled by classification, then needs conversion, then string, and anything else is
    /// selected as itself. Example: encrypted A, string B, numeric C give "&lt;masked literal&gt;
    /// as A, &lt;string form of B&gt;, C as C".
    /// </summary>
    protected virtual string GetFieldNames(List<ProfilingField> fieldNames)
    {
        // An empty list leaves this empty, which produces an empty select list.
        string result = string.Empty;
        foreach (var fieldItem in fieldNames)
        {
            // Encrypted columns never return data. A constant masked string literal is selected
            // under the column's own alias, so the column still appears in the result at its
            // position.
            if (fieldItem.IsEncrypted)
            {
                // The literal is built by the dialect helper, so quoting follows the target
                // database.
                string selectPart = QueryBuilderHelpers.GetStringValue("*********") + " as " + QueryBuilderHelpers.GetFieldName(fieldItem.FieldName);
                if (string.IsNullOrEmpty(result))
                    result = selectPart;
                else
                    result = result + ", " + selectPart;
            }
            else if (fieldItem.IsDisabledByClassification)
            {
                // Columns disabled by classification are replaced with an empty string literal
                // under their own alias, keeping the column count and order unchanged.
                string selectPart = QueryBuilderHelpers.GetStringValue("") + " as " + QueryBuilderHelpers.GetFieldName(fieldItem.FieldName);
                if (string.IsNullOrEmpty(result))
                    result = selectPart;
                else
                    result = result + ", " + selectPart;
            }
            else if (fieldItem.IsTypeToConvertInSqlServer)
            {
                // The helper returns a complete select item for a column that needs conversion; no
                // alias is added here.
                string selectPart = QueryBuilderHelpers.GetStringFieldNameConverted(fieldItem.FieldName);
                if (string.IsNullOrEmpty(result))
                    result = selectPart;
                else
                    result = result + ", " + selectPart;
            }
            else if (fieldItem.IsString)
            {
                // String columns also use a helper-built select item, so any string-specific
                // handling stays in the dialect helper.
                string selectPart = QueryBuilderHelpers.GetStringFieldName(fieldItem.FieldName);
                if (string.IsNullOrEmpty(result))
                    result = selectPart;
                else
                    result = result + ", " + selectPart;
            }
            else
            {
                // Other columns are selected as they are and aliased to their own quoted name, so
                // result column names match those of the other branches.
                string selectPart = QueryBuilderHelpers.GetFieldName(fieldItem.FieldName) + " as " + QueryBuilderHelpers.GetFieldName(fieldItem.FieldName);
                if (string.IsNullOrEmpty(result))
                    result = selectPart;
                else
                    result = result + ", " + selectPart;
            }
        }
        // The ", " separator is added only between items, so there is no leading or trailing
        // comma.
        return result;
    }

    /// <summary>
    /// Fetches a sample of rows for the given fields. rowsCount is taken as given, and callers
    /// normally obtain it from GetObjectRowsCount with the same filter. With
    /// returnOnlyNotNullValues set, only rows where every listed field passes GetNotNullQueryPart
    /// are returned. maxResults and objectIsView shape the row limit and sampling clause, and a
    /// null or empty statsWhereFilter becomes "1 = 1".
    /// </summary>
    public virtual async Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults, CancellationToken cancellationToken, long rowsCount, bool returnOnlyNotNullValues, DbTransaction transaction = null, bool objectIsView = false, string statsWhereFilter = null)
    {
        // The inner delegate uses the ct and tx supplied by ExecuteWithSetup rather than the raw
        // parameters.
        return await ExecuteWithSetup(async (ct, tx) =>
        {
            // The select list is built before the result object so that FieldNames below follows
            // the same order as the columns in each returned row.
            string fieldNamesText = GetFieldNames(fieldNames);
            // FieldNames holds the raw, unquoted names, even for masked or converted columns.
            var result = new SampleData()
            {
                FieldNames = fieldNames.Select(x => x.FieldName).ToArray()
            };
            // The offset and sampling percent come from the row count and the number of rows to
            // return; rowsToReturnCount and random are not declared in this class.
            var offset = TableSample.GetOffsetValue(rowsCount, rowsToReturnCount, random);
            // The percent goes to GetTableSample, which also receives objectIsView and maxResults
            // and can choose a sampling clause that suits the object.
            var percent = TableSample.GetSamplePercent(rowsCount, rowsToReturnCount);
            // Every placeholder is filled with SQL text rather than a bound value, so each must
            // already be valid for the dialect; the offset and limit are rendered with ToString.
            var sampleData = await GetCommand(MethodName.GetMethodName(), tx)
                            .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                            .AddCustomParameter("FIELD_NAME", fieldNamesText)
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("NOT_NULL_RESULTS_QUERY_PART", GetNotNullQueryPart(fieldNames, returnOnlyNotNullValues))
                            .AddCustomParameter("TABLESAMPLE", QueryBuilderHelpers.GetTableSample(percent, objectIsView, maxResults))
                            .AddCustomParameter("OFFSET", offset.ToString())
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .AddCustomParameter("LIMIT", rowsToReturnCount.ToString())
                            .ExecuteForObjectsAsync<InitializableRawData>(ct);

            // Each row's Data becomes an array, giving a jagged array indexed as row by field in
            // the FieldNames order.
            result.Values = sampleData.Select(x => x.Data.ToArray()).ToArray();
            return result;
        }, cancellationToken, transaction);
    }

    /// <summary>
    /// Counts rows in the object, optionally restricted by statsWhereFilter; an empty or null
    /// filter becomes "1 = 1" and counts every row.
    /// </summary>
    public virtual async Task<long> GetObjectRowsCount(string objectSchema, string objectName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        // The scalar is read as a long through the managed scalar helper.
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), tx)
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteScalarManagedAsync<long>(ct),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns one statistics object for a numeric column; the single returned row is mapped to the
    /// initializable subtype and returned as the base statistics type.
    /// </summary>
    public virtual async Task<NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), tx)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectAsync<InitializableNumericFieldGeneralStatistics>(ct),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Same placeholders as the numeric version, mapped to string statistics; this and the methods
    /// below pass the outer transaction and token into the delegate.
    /// </summary>
    public virtual async Task<StringFieldGeneralStatistics> GetStringFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        // The command is still chosen by the name this method reports, so each statistic has its
        // own command.
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectAsync<InitializableStringFieldGeneralStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns the length statistics for a string column as one object.
    /// </summary>
    public virtual async Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectAsync<InitializableStringFieldLengthGeneralStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns counts per content type for a string column, one object per returned row.
    /// </summary>
    public virtual async Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableValueContentTypeStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Same shape as the string version but chosen by its own command name, so the query can treat
    /// non-string columns.
    /// </summary>
    public virtual async Task<IEnumerable<ValueContentTypeStatistics>> GetAnyFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableValueContentTypeStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns one general-statistics object for a date column.
    /// </summary>
    public virtual async Task<DateFieldGeneralStatistics> GetDateFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectAsync<InitializableDateFieldGeneralStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Not an async method, so the exception is thrown as soon as the method is called rather than
    /// when a task is awaited; subclasses that support the count override it.
    /// </summary>
    public virtual Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        throw new DatasourceOperationNotSupportedException("Getting count of records with default value of field is not supported.");
    }

    /// <summary>
    /// Returns the scalar count produced by this method's command for the field, as a long.
    /// </summary>
    public virtual async Task<long> GetRecordsWithUniqueValueCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                              .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteScalarManagedAsync<long>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns the most frequent values with counts; maxResults becomes a limit fragment through
    /// GetMaxResultsQueryPart, including when it is null.
    /// </summary>
    public virtual async Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableStringValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Same placeholders and row type as the string variant, with its own command for any column
    /// type.
    /// </summary>
    public virtual async Task<IEnumerable<StringValueWithCount>> GetAnyFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableStringValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns counts grouped by value length, one row per length.
    /// </summary>
    public virtual async Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghts(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableIntValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns counts per hour of the date values; the nullable value type lets a group with no
    /// hour, such as null dates, be reported.
    /// </summary>
    public virtual async Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesHours(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableNullableIntValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Rows are read as the ISO day-of-week initializable type and returned as the general
    /// day-of-week type, so the numbering follows whatever that type maps.
    /// </summary>
    public virtual async Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableDayOfWeekIsoValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns counts grouped by year, with a nullable year per group.
    /// </summary>
    public virtual async Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesYears(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableNullableIntValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns counts grouped by month, with a nullable month per group.
    /// </summary>
    public virtual async Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesMonths(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableNullableIntValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Always returns an empty list here, meaning no column is reported as encrypted unless a
    /// subclass overrides this.
    /// </summary>
    public virtual async Task<List<string>> GetEncryptedColumns(string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        return await Task.FromResult(new List<string>());
    }

    /// <summary>
    /// Always returns false here, consistent with the empty list from GetEncryptedColumns;
    /// overriding only one of the two can make them disagree.
    /// </summary>
    public virtual async Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        return await Task.FromResult(false);
    }

    /// <summary>
    /// Ignores fieldName and returns the whole object's row count under the same filter; it is not
    /// virtual, but it calls the virtual GetObjectRowsCount, so overriding that also changes this
    /// result.
    /// </summary>
    public async Task<long> GetColumnRowsCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await GetObjectRowsCount(objectSchema, objectName, cancellationToken, statsWhereFilter, transaction);
    }

    /// <summary>
    /// Takes the same parameters as GetRecordsWithUniqueValueCount; only the command chosen by the
    /// method name differs, giving the converted-column version its own query.
    /// </summary>
    public virtual async Task<long> GetRecordsWithUniqueValueCountConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteScalarManagedAsync<long>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Converted counterpart of GetStringFieldMostCommonlyUsedValues with identical placeholders,
    /// including the optional result limit.
    /// </summary>
    public virtual async Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValuesConverted(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableStringValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Converted counterpart of GetStringFieldValueContentTypesCountsStatistics, returning one
    /// content-type row per group.
    /// </summary>
    public virtual async Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableValueContentTypeStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Converted counterpart of GetStringFieldValuesLengthStatistics, returning a single statistics
    /// object.
    /// </summary>
    public virtual async Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectAsync<InitializableStringFieldLengthGeneralStatistics>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Converted counterpart of GetStringValuesLenghts, returning one count per distinct length.
    /// </summary>
    public virtual async Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghtsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableIntValueWithCount>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Returns value-distribution rows mapped from the column-profile initializable type to
    /// nullable double values with counts.
    /// </summary>
    public virtual async Task<IEnumerable<NullableDoubleValueWithCount>> GetFieldValuesDistributionAsync(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectsAsync<InitializableDoubleValueWithCountColumnProfile>(cancellationToken),
            cancellationToken, transaction);
    }

    /// <summary>
    /// Converted counterpart of GetStringFieldValuesStatistics, returning one general
    /// string-statistics object.
    /// </summary>
    public virtual async Task<StringFieldGeneralStatistics> GetStringFieldValuesStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
    {
        return await ExecuteWithSetup(
            async (ct, tx) => await GetCommand(MethodName.GetMethodName(), transaction)
                            .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                            .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                            .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                            .ExecuteForObjectAsync<InitializableStringFieldGeneralStatistics>(cancellationToken),
            cancellationToken, transaction);
    }
}
