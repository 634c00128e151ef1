/*
 * Runs column profiling queries against Snowflake. Each public query runs inside ExecuteWithSetup,
 * and the SetupAsync override runs a session command fetched with the "Specific" argument. Every
 * query takes its SQL from the command registered under the calling method's name. It receives the
 * object name, the field names and a row filter as custom parameters, and an empty filter is
 * replaced with 1 = 1. Commands are created on SavedConnection when one is set and on Connection
 * otherwise.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using System.Threading.Tasks;
using System.Collections.Generic;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System.Linq;
using System.Threading;
using System.Data.Common;
using Snowflake.Data.Client;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Snowflake.Commands.DataProfiling.Model;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands
{
    public class DataProfilingCommandsSet: DataProfilingCommandsSetBase<SnowflakeDbConnection>
    {
        public DataProfilingCommandsSet(
            ConfigurationDataBase configurationData,
            IQueryBuilderHelpers queryBuilderHelpers,
            object? connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }

        /// <summary>
        /// The only setup step is the session command run by
        /// SetQuotedIdentifiersIgnoreCaseForSession.
        /// </summary>
        protected override async Task SetupAsync(CancellationToken cancellationToken, DbTransaction? transaction = null)
        {
            await SetQuotedIdentifiersIgnoreCaseForSession(cancellationToken, transaction);
        }

        /// <summary>
        /// Returns the sampled rows. FieldNames keeps the order of fieldNames, and Values holds one
        /// array per returned row.
        /// </summary>
        public override async Task<SampleData?> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults,
            CancellationToken cancellationToken, long rowsCount, bool returnOnlyNotNullValues, DbTransaction? transaction = null, bool objectIsView = false, string? statsWhereFilter = null)
        {
            return await ExecuteWithSetup(async (ct, tx) =>
            {
                var fields = GetFieldNames(fieldNames);
                SampleData sampleData = new SampleData
                {
                    FieldNames = fieldNames.Select(x => x.FieldName).ToArray()
                };

                // statsWhereFilter is inserted into the SQL text as given. A null or empty filter
                // becomes 1 = 1 so the template's WHERE clause stays valid. The sample size is
                // derived from maxResults through GetTableSample.
                var result = await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("FIELD_NAME", fields)
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .AddCustomParameter("NOT_NULL_RESULTS_QUERY_PART",
                        GetNotNullQueryPart(fieldNames, returnOnlyNotNullValues))
                    .AddCustomParameter("TABLESAMPLE",
                        QueryBuilderHelpers.GetTableSample(0.0, objectIsView, maxResults, false, false))
                    .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                    .ExecuteForObjectsAsync<InitializableRawData>(cancellationToken);

                // The explicit cast requires each row's Data to be a List<object?> and throws
                // InvalidCastException otherwise. The result is a jagged array with one inner
                // array per row.
                sampleData.Values = result.Select(x => ((List<object?>) x.Data).ToArray()).ToArray();
                return sampleData;
            }, cancellationToken, transaction);
        }

        /// <summary>
        /// Reads the numeric statistics of one field into a single object. An empty filter becomes
        /// 1 = 1, as in the sample query.
        /// </summary>
        public override async Task<NumericFieldGeneralStatistics?> GetNumericFieldValuesStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken, string? statsWhereFilter = null, DbTransaction? transaction = null)
        {
            return await ExecuteWithSetup(async (ct, tx) =>
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                    .ExecuteForObjectAsync<DataProfiling.Model.InitializableNumericFieldGeneralStatistics>(cancellationToken);
            }, cancellationToken, transaction);
        }
        
        public override async Task<StringFieldLenghtGeneralStatistics?> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName,
            string fieldName,
            CancellationToken cancellationToken, string? statsWhereFilter = null, DbTransaction? transaction = null)
        {
            return await ExecuteWithSetup(async (ct, tx) =>
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                    .ExecuteForObjectAsync<DataProfiling.Model.InitializableStringFieldLengthGeneralStatistics>(cancellationToken);
            }, cancellationToken, transaction);
        }

        /// <summary>
        /// Returns one value-and-count entry per day of week for a date field, with the same object
        /// name and filter handling as the other queries.
        /// </summary>
        public override async Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken, string? statsWhereFilter = null, DbTransaction? transaction = null)
        {
            return await ExecuteWithSetup(async (ct, tx) =>
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                    .ExecuteForObjectsAsync<InitializableDayOfWeekIsoValueWithCount>(cancellationToken);
            }, cancellationToken, transaction);
        }

        /// <summary>
        /// Prefers SavedConnection over Connection and sets the configured CommandsTimeout in
        /// seconds. The transaction is attached only when one is given.
        /// </summary>
        public override DbCommand CreateCommand(string commandText, DbTransaction? transaction = null)
        {
            var command = (SavedConnection ?? Connection).CreateCommand();
            command.CommandText = commandText;
            SnowflakeDbConnectionPool.ClearAllPools(); 
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            if (transaction != null)
            {
                command.Transaction = transaction;
            }
            return command;
        }
        
        /// <summary>
        /// Runs the session command named after this method with the "Specific" argument. The
        /// connection is opened only if it was not already open and closed only in that case, so a
        /// connection the caller opened stays open for the queries that follow.
        /// </summary>
        private async Task SetQuotedIdentifiersIgnoreCaseForSession(CancellationToken cancellationToken,
            DbTransaction? transaction = null)
        {
            DbCommand command = GetCommand(MethodName.GetMethodName(), "Specific", transaction);
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            if (shouldOpenAndClose)
                await command.Connection.OpenAsync(cancellationToken);
            await command.ExecuteNonQueryAsync(cancellationToken);
            if (shouldOpenAndClose)
                command.Connection.Close();
        }
    }
}
