using System;
using System.Collections.Generic;
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Queries.Providers;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.DataQuality.Tests
{
    public class RuleInstanceQueryTests
    {
        private static InstanceQueryProcessingDirectorContext Context(SharedDatabaseTypeEnum.DatabaseType databaseType, string ruleDefinition)
        {
            return new InstanceQueryProcessingDirectorContext
            {
                ParametersInfo = new InstanceQueryProcessingInstanceInfo { Parameters = Array.Empty<Brivitro.DataQuality.Models.JsonParsers.RuleInstanceParameter>() },
                DefinitionInfo = new InstanceQueryProcessingDefinitionInfo
                {
                    Type = "SQL",
                    LikePattern = null,
                    RuleName = "Too long",
                    RuleDefinition = ruleDefinition,
                    ClrFunctionName = null,
                    NullCanBeError = false
                },
                ObjectInfo = new InstanceQueryProcessingObjectInfo
                {
                    TableName = "customers",
                    TableSchema = "sales",
                    ColumnName = "name",
                    DatabaseType = databaseType
                }
            };
        }

        /// <summary>
        /// The host supplies the repository side; these rules name no lookups.
        /// </summary>
        private sealed class NoLookups : ILookupValuesVariableProcessorRepositoryDataProvider
        {
            public int? GetLinkedLookupId(int columnId) => null;
            public List<string> GetLookupApprovedValues(int lookupId) => new List<string>();
        }

        private static IInstanceQueryProcessingDirector Director()
        {
            var provider = new ServiceCollection().AddDataQualityServices()
                .AddScoped<ILookupValuesVariableProcessorRepositoryDataProvider, NoLookups>()
                .BuildServiceProvider();
            return provider.CreateScope().ServiceProvider.GetRequiredService<IInstanceQueryProcessingDirector>();
        }

        [Fact]
        public void RuleTemplateIsTranslatedForEachDialect()
        {
            const string rule = "SELECT * FROM {{ table_name }} WHERE brivitro.length({{ column_name }}) > 10";

            var postgres = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, rule));
            var sqlServer = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.SqlServer, rule));

            Assert.True(postgres.IsSuccess);
            Assert.Contains("FROM \"sales\".\"customers\" WHERE LENGTH(\"name\") > 10", postgres.Data.RuleInstanceQuery);
            Assert.True(sqlServer.IsSuccess);
            Assert.Contains("FROM [sales].[customers] WHERE LEN([name]) > 10", sqlServer.Data.RuleInstanceQuery);
            Assert.DoesNotContain("{{", sqlServer.Data.RuleInstanceQuery);
        }

        [Fact]
        public void UnknownBrivitroFunctionFailsTheRule()
        {
            var result = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.PostgreSql,
                "SELECT * FROM {{ table_name }} WHERE brivitro.nosuch({{ column_name }}) = 1"));

            Assert.True(result.IsFailure);
            Assert.Contains(result.Errors, error => error.Message.Contains("brivitro.nosuch"));
        }

        [Fact]
        public void FailedRowsLimitIsPlacedPerDialect()
        {
            var sqlServer = DataQualityQueriesProviderFactory.GetProvider(SharedDatabaseTypeEnum.DatabaseType.SqlServer)
                .GetFailedRowsQuery("SELECT * FROM t", "[id]", "[id]", 5);
            var postgres = DataQualityQueriesProviderFactory.GetProvider(SharedDatabaseTypeEnum.DatabaseType.PostgreSql)
                .GetFailedRowsQuery("SELECT * FROM t", "\"id\"", "\"id\"", 5);

            Assert.StartsWith("SELECT TOP (5) [id]", sqlServer);
            Assert.EndsWith("ORDER BY [id]", sqlServer);
            Assert.StartsWith("SELECT \"id\"", postgres);
            Assert.EndsWith("LIMIT 5", postgres.TrimEnd());
        }
    }
}
