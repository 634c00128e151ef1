/*
 * Builds the SQL queries that one rule run needs from an already processed rule query: the count
 * of failing rows, the failing rows themselves, the null-row count for column rules, the
 * tested-row count and the count of all rows in the table. Plain count queries come from a
 * provider chosen by database type. The failed-rows and tested-rows queries come from injected
 * providers that receive mapped views of the rule instance. Only the failed-rows step returns a
 * Result, and that outcome is carried into the returned result.
 */
using AutoMapper;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.QueriesProviders;
using Brivitro.DataQuality.Queries.Providers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.QueriesProviders;

internal sealed class RuleRunQueriesProvider : IRuleRunQueriesProvider
{
    public RuleRunQueriesProvider(INumberOfTestedRowsQueryProvider numberOfTestedRowsQueryProvider,
        IFailedRowsQueryProvider failedRowsQueryProvider, IMapper mapper)
    {
        _numberOfTestedRowsQueryProvider = numberOfTestedRowsQueryProvider;
        _failedRowsQueryProvider = failedRowsQueryProvider;
        _mapper = mapper;
    }

    private INumberOfTestedRowsQueryProvider _numberOfTestedRowsQueryProvider;
    private IFailedRowsQueryProvider _failedRowsQueryProvider;
    private IMapper _mapper;
    public Result<DataQualityRuleRunQueries> Provide(DqRuleInstances ruleInstance, DataQualityPrerequisites dataQualityPrerequisites, RuleInstanceObjectRepositoryData objectRepositoryData, Models.InstanceQueryProcessors.InstanceQueryProcessedData instanceQueryProcessedData)
    {
        // The provider is chosen per call from the object's database type, which is the same type
        // passed to the two injected providers below.
        var queriesProvider = DataQualityQueriesProviderFactory.GetProvider(objectRepositoryData.DatabaseType);

        var columnName = instanceQueryProcessedData.QueryObjectInfo.ColumnName;
        var tableName = instanceQueryProcessedData.QueryObjectInfo.TableName;
        var intancceQuery = instanceQueryProcessedData.RuleInstanceQuery;

        // A blank column name marks a table-level rule, and for such a rule the null-row count
        // query stays null.
        bool isColumnRule = !string.IsNullOrWhiteSpace(columnName);

        // The processed rule query is wrapped in a count, so every row it returns counts as a
        // failure.
        var numberOfRowsThatFailedRuleQuery = queriesProvider.GetCountAllQuery(intancceQuery);

        // AutoMapper maps the rule instance to each provider's own context type, so those mappings
        // must be configured for these calls to succeed.
        var failedRowsQueryResult = _failedRowsQueryProvider.Provide(_mapper.Map<FailedRowsQueryProviderContext>(ruleInstance),
            objectRepositoryData.DatabaseType, dataQualityPrerequisites.QueryBuilderHelpers, instanceQueryProcessedData);

        string numberOfNullRowsQuery = null;
        if (isColumnRule)
        {
            numberOfNullRowsQuery = queriesProvider.GetNullRowsQuery(tableName, columnName);
        }

        var numberOfAllTestedRowsQuery = _numberOfTestedRowsQueryProvider.Provide(_mapper.Map<NumberOfTestedRowsQueryProviderContext>(ruleInstance),
            objectRepositoryData.DatabaseType, instanceQueryProcessedData);

        // The all-rows count uses only the table name and ignores the rule's filter.
        var numberOfAllRowsQuery = queriesProvider.GetNumberOfAllRowsQuery(tableName);

        var queries = new DataQualityRuleRunQueries
        {
            NumberOfRowsThatFailedRuleQuery = numberOfRowsThatFailedRuleQuery,
            FailedRowsQuery = failedRowsQueryResult?.Data,
            NumberOfNullRowsQuery = numberOfNullRowsQuery,
            NumberOfTestedRowsQuery = numberOfAllTestedRowsQuery,
            NumberOfAllRowsQuery = numberOfAllRowsQuery
        };

        // The assembled queries are returned together with whatever errors the failed-rows step
        // reported.
        return Result.From(failedRowsQueryResult, queries);
    }
}
