/*
 * Runs a rule's prepared queries in a fixed order: failed-row count, optional null count, all-row
 * count, tested-row count, and finally the failed-row details when at least one row failed. Each
 * count is bracketed by the started and finished events. A count that throws is recorded as a
 * critical error and left null instead of stopping the run. Later steps check those nulls. The
 * returned result always carries the collected counts together with every error.
 */
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.Executors
{
    internal class RuleInstanceRunExecutor : IRuleInstanceRunExecutor
    {
        /// <summary>
        /// Listeners get the query type when a query starts and the type plus the query text when
        /// it finishes.
        /// </summary>
        public event Action<DataQualityQueryType>? OnQueryExecutionStarted;
        public event Action<DataQualityQueryType, string>? OnQueryExecutionFinished;

        private IRuleInstanceRunFailedRowsExecutor ruleInstanceRunFailedRowsExecutor;

        public RuleInstanceRunExecutor(IRuleInstanceRunFailedRowsExecutor ruleInstanceRunFailedRowsExecutor)
        {
            this.ruleInstanceRunFailedRowsExecutor = ruleInstanceRunFailedRowsExecutor;
        }

        public Result<DataQualityRuleInstanceRunResult> Execute(DataQualityRuleRunQueries ruleRunQueries, IDataQualityCommandsSet dataQualityCommandsSet, bool isCustomSqlRule)
        {
            ArgumentNullException.ThrowIfNull(ruleRunQueries, nameof(ruleRunQueries));
            ArgumentNullException.ThrowIfNull(dataQualityCommandsSet, nameof(dataQualityCommandsSet));

            var result = new DataQualityRuleInstanceRunResult();
            // Collects errors from every step. Its Data is set at the end even when errors were
            // added, so callers must check the errors as well as the counts.
            Result<DataQualityRuleInstanceRunResult> resultWithError = new();

            result.NumberOfRowsThatFailedRule = ExecuteCountQuery(ruleRunQueries.NumberOfRowsThatFailedRuleQuery,
                DataQualityQueryType.NumberOfFailedRows, dataQualityCommandsSet, resultWithError.Errors);

            if (!string.IsNullOrWhiteSpace(ruleRunQueries.NumberOfNullRowsQuery))
            {
                result.NumberOfNullRows = ExecuteCountQuery(ruleRunQueries.NumberOfNullRowsQuery,
                DataQualityQueryType.NumberOfNullRows, dataQualityCommandsSet, resultWithError.Errors);
            }

            result.NumberOfAllRows = ExecuteCountQuery(ruleRunQueries.NumberOfAllRowsQuery,
                DataQualityQueryType.NumberOfAllRows, dataQualityCommandsSet, resultWithError.Errors);

            // Tested rows are worked out only when the failed-row count succeeded.
            if (result.NumberOfRowsThatFailedRule is not null)
            {
                if (string.IsNullOrWhiteSpace(ruleRunQueries.NumberOfTestedRowsQuery))
                {
                    // With no tested-rows query, a non-custom rule treats every row as tested. A
                    // custom SQL rule leaves the tested count unassigned.
                    if (!isCustomSqlRule)
                    {
                        result.NumberOfTestedRows = result.NumberOfAllRows;
                    }
                }
                else
                {
                    result.NumberOfTestedRows = ExecuteCountQuery(ruleRunQueries.NumberOfTestedRowsQuery,
                        DataQualityQueryType.NumberOfTestedRows, dataQualityCommandsSet, resultWithError.Errors);
                }
            }

            // A null failed count compares false with 0, so the details query is skipped when the
            // count failed as well as when it was zero.
            if (ruleRunQueries.FailedRowsQuery is not null && result.NumberOfRowsThatFailedRule > 0)
            {
                OnQueryExecutionStarted?.Invoke(DataQualityQueryType.FailedRows);

                Result<IList<FailedRow>> failedRowsQueryResult = ruleInstanceRunFailedRowsExecutor
                    .ProcessFailedRows(ruleRunQueries.FailedRowsQuery, dataQualityCommandsSet);

                // A successful result with no rows adds nothing. Errors are copied only from an
                // unsuccessful result.
                if (failedRowsQueryResult.IsSuccess && failedRowsQueryResult.Data?.Count > 0)
                {
                    result.FailedRows.AddRange(failedRowsQueryResult.Data);
                }
                else if (failedRowsQueryResult?.Errors?.Count > 0)
                {
                    resultWithError.Errors.AddRange(failedRowsQueryResult.Errors);
                }

                OnQueryExecutionFinished?.Invoke(DataQualityQueryType.FailedRows, ruleRunQueries.FailedRowsQuery.Query);
            }

            resultWithError.Data = result;
            return resultWithError;
        }

        /// <summary>
        /// Runs one count. The exception message becomes a critical error and null is returned, and
        /// finally makes sure the finished event fires whether the query succeeded or not.
        /// </summary>
        private long? ExecuteCountQuery(string query, DataQualityQueryType queryType, IDataQualityCommandsSet dataQualityCommandsSet, List<ResultError> errors)
        {
            try
            {
                OnQueryExecutionStarted?.Invoke(queryType);
                return dataQualityCommandsSet.ExecuteCountQuery(query);
            }
            catch (Exception ex)
            {
                errors.Add(new ResultError { Message = ex.Message, ErrorLevel = ErrorLevel.Critical });
                return null;
            }
            finally
            {
                OnQueryExecutionFinished?.Invoke(queryType, query);
            }
        }
    }
}
