/*
 * Produces the failed-rows query model for a rule instance whose query has already been processed.
 * For custom SQL rules the processed rule instance query is reused directly with a fixed single id
 * column. Otherwise the failed-rows settings become query data through the data provider, and that
 * data is handed to the failed-rows query builder together with a database-specific queries
 * provider. The first Provide overload only resolves query builder helpers for the database type
 * before delegating.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Queries.Builders;
using Brivitro.DataQuality.Queries.Providers;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.QueriesProviders
{
	internal sealed class FailedRowsQueryProvider : IFailedRowsQueryProvider
	{
		/// <summary>
		/// Custom SQL rule queries are treated as exposing exactly one id column for their failed
		/// rows.
		/// </summary>
		private const int NUMBER_OF_ID_COLUMNS_IN_CUSTOM_SQL_RULE_FAILED_ROWS_QUERY = 1;

		private IFailedRowsQueryDataProvider failedRowsQueryDataProvider;
		private IDataQualityFailedRowsQueryBuilder dataQualityFailedRowsQueryBuilder;

		public FailedRowsQueryProvider(
			IFailedRowsQueryDataProvider failedRowsQueryDataProvider,
			IDataQualityFailedRowsQueryBuilder dataQualityFailedRowsQueryBuilder)
		{
			this.failedRowsQueryDataProvider = failedRowsQueryDataProvider;
			this.dataQualityFailedRowsQueryBuilder = dataQualityFailedRowsQueryBuilder;
		}

		public Result<FailedRowsQueryModel> Provide(
			FailedRowsQueryProviderContext context,
			DatabaseType databaseType,
			InstanceQueryProcessedData instanceQueryProcessedData)
		{
			IQueryBuilderHelpers queryBuilderHelpers = QueryBuilderFactory.GetQueryBuilder(databaseType);

			return Provide(context, databaseType, queryBuilderHelpers, instanceQueryProcessedData);
		}

		public Result<FailedRowsQueryModel> Provide(
			FailedRowsQueryProviderContext context,
			DatabaseType databaseType,
			IQueryBuilderHelpers queryBuilderHelpers,
			InstanceQueryProcessedData instanceQueryProcessedData)
		{
			// Custom SQL rules bypass the data provider entirely, so their failed-rows column
			// settings are never read.
			if (context.DefinitionType == "CUSTOM_SQL")
			{
				var queryModel = new FailedRowsQueryModel(instanceQueryProcessedData.RuleInstanceQuery, NUMBER_OF_ID_COLUMNS_IN_CUSTOM_SQL_RULE_FAILED_ROWS_QUERY);

				return Result.Success(queryModel);
			}

			Result<FailedRowsQueryData> failedRowsQueryData = failedRowsQueryDataProvider.GetFailedRowsQueryData(context, databaseType, queryBuilderHelpers);
			var queriesProvider = DataQualityQueriesProviderFactory.GetProvider(databaseType);
			// Build is called even when getting the query data failed; the null-conditional then
			// passes null data to the builder.
			var failedRowsQueryModel = dataQualityFailedRowsQueryBuilder.Build(queriesProvider, instanceQueryProcessedData.RuleInstanceQuery, failedRowsQueryData?.Data);

			// The returned result takes its outcome, errors included, from the query data result,
			// and its data from the built model.
			return Result.From(failedRowsQueryData, failedRowsQueryModel);
		}
	}
}
