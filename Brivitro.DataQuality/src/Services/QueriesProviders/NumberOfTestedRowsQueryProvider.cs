/*
 * Chooses the query that counts tested rows for a rule instance. Custom SQL rules return their own
 * count definition, and filtered instances get a database-specific count query over the processed
 * table name. Unfiltered instances get null.
 */
using System;

using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Models.QueriesProviders;
using Brivitro.DataQuality.Queries.Providers;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.DataQuality.Services.QueriesProviders
{
	internal sealed class NumberOfTestedRowsQueryProvider : INumberOfTestedRowsQueryProvider
	{
		public string Provide(
			NumberOfTestedRowsQueryProviderContext context,
			DatabaseType databaseType,
			InstanceQueryProcessedData instanceQueryProcessedData)
		{
			if (context.DefinitionType == "CUSTOM_SQL")
			{
				return context.TestedRowsCountDefinition;
			}

			if (!String.IsNullOrWhiteSpace(context.InstanceFilter))
			{
				var queriesProvider = DataQualityQueriesProviderFactory.GetProvider(databaseType);
				var tableName = instanceQueryProcessedData.QueryObjectInfo.TableName;

				return queriesProvider.GetNumberOfTestedRowsQuery(tableName, context.InstanceFilter);
			}

			// Null means no separate count query is built for an unfiltered, non-custom rule
			// instance.
			return null;
		}
	}
}
