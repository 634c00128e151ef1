/*
 * Computes column and table profiling statistics for BigQuery tables by filling named SQL command
 * templates with field, table, filter and UNNEST fragments, then running them through one shared
 * BigQueryClient. Before most queries, GetUnnestQueryPart reads the table schema with a dry-run
 * job and turns a dotted field path into LEFT JOIN UNNEST clauses plus the alias the template must
 * select. Because it returns that alias through an out parameter, each fluent chain adds
 * UNNEST_QUERY_PART before FIELD_NAME. Unique-value and most-common-value queries first count the
 * column's rows to choose between a regular and an "Optimized" template. Every query shares one
 * GetQueryResultsOptions whose timeout comes from the configuration.
 */
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.Base;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.GoogleBigquery.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Support.Extensions;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Support.Extensions.CommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.DataSources.DbConnection.Support.Tools;
using System;
using System.Collections.Generic;
using Brivitro.DataSources.Base.DataProfiling.Model;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Cloud.BigQuery.V2;
using Google.Apis.Auth.OAuth2;
using Brivitro.Helpers.Extensions;
using Google.Apis.Bigquery.v2.Data;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands
{
	/// <summary>
	/// Implements IDataProfilingCommandsSet for BigQuery; operations with no BigQuery form throw
	/// DatasourceOperationNotSupportedException, and the DbTransaction parameters are never passed
	/// on to a query.
	/// </summary>
	public class DataProfilingCommandsSet : DataProfilingCommandsSetBigQuery, IDataProfilingCommandsSet
	{
        /// <summary>
        /// Row count above which the "Optimized" template is chosen: a column with 250000 rows gets
        /// the Optimized command, and one with exactly 200000 rows still gets the regular one,
        /// because the test is strictly greater than.
        /// </summary>
        const int NUMBER_OF_ROWS_TO_CONSIDER_COLUMN_BIG = 200000;

        /// <summary>
        /// Built once in the constructor and passed to every Execute call, so all queries share the
        /// same results timeout.
        /// </summary>
        private readonly GetQueryResultsOptions queryResultsOptions;

        /// <summary>
        /// Backing field for Connection; it stays null until the getter first runs, and later
        /// accesses return the same client.
        /// </summary>
        protected BigQueryClient connection;
        protected BigQueryClient Connection
        {
            get
            {
                GoogleCredential credential = GoogleCredential.FromFile(ConfigurationDataBigQuery.ConfigurationFilePath);

                // The client is created only on first access with the configured Host as project;
                // later calls return the cached instance.
                if (connection == null)
                {
                    connection = BigQueryClient.Create(ConfigurationDataBigQuery.Host, credential);
                }

                return connection;
            }
        }

        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers) : base(configurationData, queryBuilderHelpers)
        {
			// CommandsTimeout is read as seconds, so a value of 30 gives each query result wait a
			// 30-second timeout.
			queryResultsOptions = new GetQueryResultsOptions()
			{
                Timeout = TimeSpan.FromSeconds(ConfigurationData.CommandsTimeout)
            };
        }

        /// <summary>
        /// Builds a WHERE fragment that removes null and empty-string values for every listed
        /// field, joined with AND; for example a string field "name" and a numeric field "age" give
        /// "&lt;name&gt; IS NOT NULL AND &lt;name&gt; &lt;&gt; '' AND &lt;age&gt; IS NOT NULL",
        /// with names quoted by QueryBuilderHelpers.
        /// </summary>
        protected virtual string GetNotNullQueryPart(List<ProfilingField> fieldNames, bool returnOnlyNotNullValues)
        {
            // A null or empty list, or a false flag, yields the always-true "1 = 1" so the
            // fragment can be dropped into a WHERE clause unchanged.
            if (fieldNames == null || fieldNames.Count == 0 || returnOnlyNotNullValues == false)
            {
                return "1 = 1";
            }
            else
            {
                // Calls the single-field overload with the flag already known to be true, so every
                // element contributes a real condition.
                return String.Join(" AND ", fieldNames.Select(x => GetNotNullQueryPart(x, returnOnlyNotNullValues)));
            }
        }

        /// <summary>
        /// Single-field form: strings also exclude the empty string, while other types only exclude
        /// NULL, since comparing a non-string column to '' would not make sense.
        /// </summary>
        protected string GetNotNullQueryPart(ProfilingField fieldName, bool returnOnlyNotNullValues)
        {
            if (returnOnlyNotNullValues == false)
            {
                return "1 = 1";
            }

            string fieldNameQuotationMarks = QueryBuilderHelpers.GetFieldName(fieldName.FieldName);

            if (fieldName.IsString)
            {
                return $"{fieldNameQuotationMarks} IS NOT NULL AND {fieldNameQuotationMarks} <> ''";
            }
            else
            {
                return $"{fieldNameQuotationMarks} IS NOT NULL";
            }
        }

        /// <summary>
        /// Builds a comma-separated SELECT list: encrypted fields return a fixed masked string
        /// literal aliased to the field name, so real values never leave the database, strings go
        /// through GetStringFieldName, and other fields are selected as themselves with the same
        /// alias.
        /// </summary>
        protected virtual string GetFieldNames(List<ProfilingField> fieldNames)
        {
            StringBuilder resultString = new StringBuilder();

            foreach (ProfilingField fieldName in fieldNames)
            {
                string text;
                // The encrypted check comes first, so an encrypted string field is masked instead
                // of selected through GetStringFieldName.
                if (fieldName.IsEncrypted)
                {
                    text = QueryBuilderHelpers.GetStringValue("*********") + " as " + QueryBuilderHelpers.GetFieldName(fieldName.FieldName);
                }
                else if (fieldName.IsString)
                {
                    text = QueryBuilderHelpers.GetStringFieldName(fieldName.FieldName);
                }
                else
                {
                    text = QueryBuilderHelpers.GetFieldName(fieldName.FieldName) + " as " + QueryBuilderHelpers.GetFieldName(fieldName.FieldName);
                }

                // The separator goes in front of every entry except the first; an empty list
                // yields an empty string.
                if (resultString.Length > 0)
                {
                    resultString.Append(", ");
                }

                resultString.Append(text);
            }

            return resultString.ToString();
        }

        /// <summary>
        /// Turns a field path into LEFT JOIN UNNEST clauses for each REPEATED level, returning them
        /// as the result and the expression to select in resultFieldName. LEFT JOIN keeps rows
        /// whose array is empty. Every call runs a dry-run job through GetTableSchema, so each
        /// profiling query below pays one extra BigQuery request.
        /// </summary>
        private string GetUnnestQueryPart(string dataset, string tableName, string fieldName, out string resultFieldName)
        {
            resultFieldName = fieldName;
            string result = string.Empty;

            TableSchema tableSchema = GetTableSchema(dataset, tableName);
            // Top-level field: it must exist in the schema, since First throws
            // InvalidOperationException when no field matches. A REPEATED field like "tags"
            // returns " LEFT JOIN UNNEST(tags) as A" with alias `A`; any other mode falls through
            // with no join and the name quoted as `name`.
            if (!fieldName.Contains('.'))
            {
                TableFieldSchema fieldSchema = tableSchema.Fields.First(x => x.Name == fieldName);
                if (fieldSchema.Mode == "REPEATED")
                {
                    resultFieldName = "`A`";
                    // Returning here skips the back-quoting at the end, because the alias was
                    // already written with its quotes.
                    return $" LEFT JOIN UNNEST({ fieldName }) as A";
                }
            }
            else
            {
                // Dotted path: the segments are matched level by level against the nested schema.
                // Trace for "a.b.c" with a and b REPEATED: step a yields " LEFT JOIN UNNEST(a) as
                // A" and name "A.b.c"; step b rewrites "a.b" as "A.b", moves to letter B, appends
                // " LEFT JOIN UNNEST(A.b) as B" and name "B.c"; c adds nothing. The result is both
                // joins and `B`.`c`.
                string[] splittedFieldName = fieldName.Split('.');
                char unnestLetter = 'A';

                string previousFieldName = string.Empty;
                IList<TableFieldSchema> parentFields = tableSchema.Fields;

                int lastIndex = 0;
                for (int i = 0; i < splittedFieldName.Length; i++)
                {
                    string splittedField = splittedFieldName[i];
                    // Rebuilds the path up to and including the current segment from the original
                    // string: lastIndex points just past the previous dot, so for "a.b.c" the
                    // second pass gives "a." + "b" = "a.b".
                    string fullFieldName = lastIndex == 0 ? splittedField : fieldName.Substring(0, lastIndex) + splittedField;
                    // Moves lastIndex past the next dot; on the last segment IndexOf finds none
                    // and returns -1, so lastIndex becomes 0, which is harmless because the loop
                    // ends.
                    lastIndex = fieldName.IndexOf(".", lastIndex) + 1;

                    TableFieldSchema fieldSchema = parentFields.FirstOrDefault(x => x.Name == splittedField);
                    // Each segment must exist under its parent, because FirstOrDefault returns
                    // null and the Mode read would then throw.
                    if (fieldSchema.Mode == "REPEATED")
                    {
                        string unnestField = fullFieldName;
                        // After the first repeated level, the part of the path already unnested is
                        // replaced by the current alias letter, and the letter then advances, so
                        // each join unnests from the previous alias instead of from the table.
                        if (!string.IsNullOrEmpty(previousFieldName))
                        {
                            unnestField = $"{unnestLetter}{fullFieldName.Substring(previousFieldName.Length)}";
                            unnestLetter++;
                        }
                        previousFieldName = fullFieldName;

                        // The selected expression becomes the current alias followed by the rest
                        // of the path below this level, e.g. "B" + ".c" = "B.c".
                        resultFieldName = $"{unnestLetter}{fieldName.Substring(previousFieldName.Length)}";

                        result += $" LEFT JOIN UNNEST({ unnestField }) as {unnestLetter}";

                        // When the repeated segment is the leaf, the unnested element itself is
                        // the value, so only the alias letter is selected.
                        if (splittedField == splittedFieldName.Last())
                        {
                            resultFieldName = unnestLetter.ToString();
                        }
                    }

                    // Descends into the child fields so the next segment is looked up inside this
                    // record.
                    parentFields = fieldSchema.Fields;
                }
            }

            // Quotes each path part separately, so "B.c" becomes `B`.`c` and a plain "name"
            // becomes `name`.
            resultFieldName = "`" + resultFieldName.Replace(".", "`.`") + "`";

            return result;
        }

        /// <summary>
        /// Reads a table's schema, nested fields included, without scanning data: a dry-run job of
        /// SELECT * only validates and plans the query, and its statistics carry the result schema.
        /// </summary>
        private TableSchema GetTableSchema(string dataset, string tableName)
        {
            BigQueryTable table = Connection.GetTable(Connection.ProjectId, dataset, tableName);
            // DryRun makes BigQuery plan the job without running it, so no rows are read.
            var queryOptions = new QueryOptions { DryRun = true };

            var query = $"SELECT * FROM {table}";
            var simulatedJob = Connection.CreateQueryJob(query, null, queryOptions); 

            // Statistics.Query.Schema is read from the dry-run job resource; this is where nested
            // RECORD and REPEATED modes come from for GetUnnestQueryPart.
            return simulatedJob.Resource.Statistics.Query.Schema;
        }

        /// <summary>
        /// Always reports a column as not encrypted; no query is run.
        /// </summary>
        public async Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await Task.FromResult(false);
        }

        /// <summary>
        /// Counts the column's rows first, then loads either the regular command or the one with
        /// the "Optimized" suffix. The row filter applies to both queries, so the threshold is
        /// compared against the filtered count.
        /// </summary>
        public async Task<IEnumerable<StringValueWithCount>> GetAnyFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            long columnRowsCount = await GetColumnRowsCount(objectSchema, objectName, fieldName, cancellationToken, statsWhereFilter, transaction);
            string modifiedFieldName;
            // C# evaluates chained arguments in order, so GetUnnestQueryPart sets
            // modifiedFieldName before the FIELD_NAME argument reads it; moving FIELD_NAME above
            // UNNEST_QUERY_PART would pass an unassigned value.
            return await LoadSqlCommand(MethodName.GetMethodName() + (columnRowsCount > NUMBER_OF_ROWS_TO_CONSIDER_COLUMN_BIG ? "Optimized" : string.Empty))
                .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                .ExecuteForObjectsAsync<InitializableStringValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Same template filling as the other single-field statistics, mapping each result row into
        /// InitializableValueContentTypeStatisticsBigQuery.
        /// </summary>
        public async Task<IEnumerable<ValueContentTypeStatistics>> GetAnyFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
				.AddCustomParameter("FIELD_NAME", modifiedFieldName)
				.AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableValueContentTypeStatisticsBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

		/// <summary>
		/// Returns a single object instead of a list, because ExecuteForObjectAsync maps one result
		/// row for the date summary.
		/// </summary>
		public async Task<DateFieldGeneralStatistics> GetDateFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectAsync<InitializableDateFieldGeneralStatisticsBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

		/// <summary>
		/// Rows are mapped through the ISO day-of-week type, so the day numbers follow that type's
		/// convention.
		/// </summary>
		public async Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableDayOfWeekIsoValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

		/// <summary>
		/// Hours, months and years below share one template shape and map into
		/// InitializableNullableIntValueWithCountBigQuery, so the counted values may be null.
		/// </summary>
		public async Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesHours(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableNullableIntValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        public async Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesMonths(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableNullableIntValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        public async Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesYears(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableNullableIntValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Numeric summary read as one row into InitializableNumericFieldGeneralStatisticsBigQuery;
        /// the field is unnested first when it is repeated or nested.
        /// </summary>
        public async Task<NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectAsync<InitializableNumericFieldGeneralStatisticsBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Counts table rows with no UNNEST part, so repeated fields do not multiply the count,
        /// unlike GetColumnRowsCount.
        /// </summary>
        public async Task<long> GetObjectRowsCount(string objectSchema, string objectName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
			return await LoadSqlCommand(MethodName.GetMethodName())
              .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
              .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
      		  .ExecuteScalarManagedAsync<long>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Builds sample rows by querying each field separately and combining the per-field value
        /// lists. Values on one row are matched only by their position in each field's result,
        /// since every field is fetched by its own query.
        /// </summary>
        public async Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults, CancellationToken cancellationToken, long rowsCount, bool returnOnlyNotNullValues, DbTransaction transaction = null, bool objectIsView = false, string statsWhereFilter = null)
        {
            // FieldNames keeps the order of fieldNames, which is also the order of the value
            // columns added below.
            SampleData result = new SampleData { FieldNames = fieldNames.Select(x => x.FieldName).ToArray() };

            // The sampling percentage depends on the known table row count and the requested
            // maximum; a null maxResults is passed as 0.
            double tablesamplePercent = TableSample.GetSamplePercent(rowsCount, (maxResults ?? 0));
            List<List<object>> obtainedData = new();

            // One query per field, each run with its own UNNEST joins and its own dry-run schema
            // read, so n fields take 2n BigQuery requests.
            foreach (ProfilingField fieldName in fieldNames)
            {
                List<object> field;

                string modifiedFieldName;
                field = await LoadSqlCommand(MethodName.GetMethodName())
		              .AddCustomParameter("TABLESAMPLE", QueryBuilderHelpers.GetTableSample(tablesamplePercent, objectIsView, maxResults, false, false))
		              .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                      .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName.FieldName, out modifiedFieldName))
                      .AddCustomParameter("FIELD_NAME", modifiedFieldName)
		              .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
		              .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
		              .ExecuteScalarsManagedAsync<object>(Connection, queryResultsOptions, cancellationToken);
                obtainedData.Add(field);
            }
            // fieldNames must not be empty, since Max over an empty list throws
            // InvalidOperationException.
            int maxCountOfFields = obtainedData.Max(x => (x).Count);
            foreach (List<object> field in obtainedData)
            {
                // Pads shorter lists with null, e.g. counts 3 and 1 become 3 and 3, so the jagged
                // array is rectangular before Transpose.
                while ((field).Count != maxCountOfFields)
                {
                    field.Add(null);
                }
            }
            // Each field's list becomes one array; Transpose is then applied to that array of
            // per-field arrays.
            result.Values = obtainedData.Select(x => x.ToArray()).ToArray();
            result.Values = result.Values.Transpose();

            return result;
        }

        /// <summary>
        /// Not offered for BigQuery; the exception is thrown at once instead of a faulted Task
        /// being returned.
        /// </summary>
        public Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        /// <summary>
        /// Chooses the "Optimized" template on the filtered column row count, like
        /// GetAnyFieldMostCommonlyUsedValues, then returns a single long.
        /// </summary>
        public async Task<long> GetRecordsWithUniqueValueCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
			long columnRowsCount = await GetColumnRowsCount(objectSchema, objectName, fieldName, cancellationToken, statsWhereFilter, transaction);

            string modifiedFieldName;
            // UNNEST_QUERY_PART is again added before FIELD_NAME so the out alias is assigned when
            // it is read.
            return await LoadSqlCommand(MethodName.GetMethodName() + (columnRowsCount > NUMBER_OF_ROWS_TO_CONSIDER_COLUMN_BIG ? "Optimized" : string.Empty))
                .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
                .AddCustomParameter("FIELD_NAME", modifiedFieldName)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
                .ExecuteScalarManagedAsync<long>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Same chain as the other string statistics, with the MAX_RESULTS_QUERY_PART fragment
        /// built by QueryBuilderHelpers from maxResults, which may be null.
        /// </summary>
        public async Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
			   string modifiedFieldName;
      		 return await LoadSqlCommand(MethodName.GetMethodName())
               .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
               .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
               .AddCustomParameter("FIELD_NAME", modifiedFieldName)
               .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
               .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
      			 .ExecuteForObjectsAsync<InitializableStringValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        public async Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
			return await LoadSqlCommand(MethodName.GetMethodName())
				.AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
				.AddCustomParameter("FIELD_NAME", modifiedFieldName)
				.AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
				.AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableValueContentTypeStatisticsBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        public async Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
			return await LoadSqlCommand(MethodName.GetMethodName())
				.AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
				.AddCustomParameter("FIELD_NAME", modifiedFieldName)
				.AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
				.AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectAsync<InitializableStringFieldLengthGeneralStatisticsBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        public async Task<StringFieldGeneralStatistics> GetStringFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
			return await LoadSqlCommand(MethodName.GetMethodName())
				.AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
				.AddCustomParameter("FIELD_NAME", modifiedFieldName)
				.AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
				.AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectAsync<InitializableStringFieldGeneralStatisticsBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        public async Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghts(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
			return await LoadSqlCommand(MethodName.GetMethodName())
				.AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
				.AddCustomParameter("FIELD_NAME", modifiedFieldName)
				.AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
				.AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableIntValueWithCountBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Counts rows over the same UNNEST joins the statistics queries use, so for a repeated
        /// field the count follows the joined rows. It passes no FIELD_NAME, so modifiedFieldName
        /// is computed but not used.
        /// </summary>
        public async Task<long> GetColumnRowsCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            string modifiedFieldName;
            return await LoadSqlCommand(MethodName.GetMethodName())
              .AddCustomParameter("UNNEST_QUERY_PART", GetUnnestQueryPart(objectSchema, objectName, fieldName, out modifiedFieldName))
              .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
              .AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
              .ExecuteScalarManagedAsync<long>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// The "Converted" variants below throw DatasourceOperationNotSupportedException as soon as
        /// they are called.
        /// </summary>
        public Task<long> GetRecordsWithUniqueValueCountConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        public Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValuesConverted(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        public Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        public Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        public Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghtsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        public Task<StringFieldGeneralStatistics> GetStringFieldValuesStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
            throw new DatasourceOperationNotSupportedException();
        }

        /// <summary>
        /// Unlike the other field queries, this one quotes fieldName directly without UNNEST joins,
        /// so a dotted path is passed as a plain quoted name. It is virtual so subclasses can
        /// replace it.
        /// </summary>
        public virtual async Task<IEnumerable<NullableDoubleValueWithCount>> GetFieldValuesDistributionAsync(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null)
        {
			return await LoadSqlCommand(MethodName.GetMethodName())
				.AddCustomParameter("FIELD_NAME", QueryBuilderHelpers.GetFieldName(fieldName))
				.AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
				.AddCustomParameter("ROW_FILTER", String.IsNullOrEmpty(statsWhereFilter) ? "1 = 1" : statsWhereFilter)
				.ExecuteForObjectsAsync<InitializableDoubleValueWithCountColumnProfileBigQuery>(Connection, queryResultsOptions, cancellationToken);
        }

        /// <summary>
        /// Does nothing here; the Connection property already keeps a single client once one is
        /// created.
        /// </summary>
        public void KeepAndUseOneConnection()
        {
            
        }
    }
}
