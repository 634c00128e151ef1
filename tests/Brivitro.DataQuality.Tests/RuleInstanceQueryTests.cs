/*
 * Checks how data quality rules become SQL for different dialects. A real service container, built
 * with the data quality services and a lookup provider that knows no lookups, supplies the
 * processing director; each test feeds it a context describing one rule on column name of
 * sales.customers, then inspects the generated rule query or the failure. Covered are template
 * placeholders and brivitro functions, quoting inside regex and LIKE literals, an unknown
 * function, and where each dialect's provider puts the failed-rows limit.
 */
using System;
using System.Collections.Generic;
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Queries.Providers;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.DataQuality.Tests
{
    public class RuleInstanceQueryTests
    {
        /// <summary>
        /// Builds a context with no rule parameters for column name of table customers in schema
        /// sales; type defaults to SQL and the LIKE pattern to null, which the regex tests
        /// override.
        /// </summary>
        private static InstanceQueryProcessingDirectorContext Context(SharedDatabaseTypeEnum.DatabaseType databaseType, string ruleDefinition, string type = "SQL", string likePattern = null)
        {
            return new InstanceQueryProcessingDirectorContext
            {
                ParametersInfo = new InstanceQueryProcessingInstanceInfo { Parameters = Array.Empty<Brivitro.DataQuality.Models.JsonParsers.RuleInstanceParameter>() },
                DefinitionInfo = new InstanceQueryProcessingDefinitionInfo
                {
                    Type = type,
                    LikePattern = likePattern,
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
            /// <summary>
            /// No column has a linked lookup, and any lookup asked for has no approved values.
            /// </summary>
            public int? GetLinkedLookupId(int columnId) => null;
            public List<string> GetLookupApprovedValues(int lookupId) => new List<string>();
        }

        /// <summary>
        /// Each call builds a fresh container, so tests share no resolved services; the director is
        /// resolved from a created scope, where the scoped NoLookups registration is served.
        /// </summary>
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
            // PostgreSQL gets double-quoted schema and table plus LENGTH, SQL Server square
            // brackets plus LEN, with the schema taken from the context rather than the template.
            Assert.Contains("FROM \"sales\".\"customers\" WHERE LENGTH(\"name\") > 10", postgres.Data.RuleInstanceQuery);
            Assert.True(sqlServer.IsSuccess);
            Assert.Contains("FROM [sales].[customers] WHERE LEN([name]) > 10", sqlServer.Data.RuleInstanceQuery);
            Assert.DoesNotContain("{{", sqlServer.Data.RuleInstanceQuery);
        }

        [Fact]
        public void RuleFunctionsTakeRepeatedAndNestedCallsWhole()
        {
            // Two date_add calls in one rule, and valid_json and empty_string wrapped around TRIM
            // and LOWER, check that each call is rewritten separately with its nested argument
            // kept whole; the -2 keeps its sign inside INTERVAL.
            var result = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.PostgreSql,
                "SELECT * FROM {{ table_name }} WHERE brivitro.date_add(created, day, 1) < brivitro.date_add(updated, day, -2)"
                + " AND brivitro.valid_json(TRIM({{ column_name }})) = 0 AND brivitro.empty_string(LOWER({{ column_name }}))"));

            Assert.True(result.IsSuccess);
            Assert.Contains("WHERE created + INTERVAL '1 day' < updated + INTERVAL '-2 day'"
                + " AND CASE WHEN TRIM(\"name\") IS JSON THEN 1 ELSE 0 END = 0 AND NULLIF(TRIM(LOWER(\"name\")), '') IS NULL", result.Data.RuleInstanceQuery);
        }

        [Fact]
        public void QuotesInARegexOrLikePatternStayInsideTheSqlLiteral()
        {
            var sqlServer = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.SqlServer);
            // With options (true, false) on SQL Server the regex goes through the CLR function
            // Brivitro_RegEx_IsMatch, and with default options plus a LIKE pattern it becomes NOT
            // LIKE with a binary collation; each expected query doubles the apostrophe to keep it
            // inside the literal.
            var clr = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.SqlServer, "^it's$", "REGEX"), new InstanceQueryProcessingOptions(true, false), sqlServer);
            var like = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.SqlServer, "^it's$", "REGEX", "it's%"), InstanceQueryProcessingOptions.Default, sqlServer);
            var postgres = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, "^it's$", "REGEX"));

            Assert.Contains("[dbo].[Brivitro_RegEx_IsMatch]([name], '^it''s$') = 0", clr.Data.RuleInstanceQuery);
            Assert.Contains("[name] NOT LIKE N'it''s%' COLLATE Latin1_General_BIN", like.Data.RuleInstanceQuery);
            Assert.Contains("\"name\" !~ '^it''s$'", postgres.Data.RuleInstanceQuery);
        }

        [Fact]
        public void QuoteBeforeAClosingParenthesisInARegexStaysInsideTheSqlLiteral()
        {
            // A quote right before a closing parenthesis, as in (O'|D'), is doubled too, both in
            // the PostgreSQL !~ form and in the MariaDB NOT REGEXP BINARY form.
            var postgres = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, "^(O'|D')[A-Z]", "REGEX"));
            var mariaDb = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.MariaDb, "^(O'|D')[A-Z]", "REGEX"));

            Assert.Contains("\"name\" !~ '^(O''|D'')[A-Z]'", postgres.Data.RuleInstanceQuery);
            Assert.Contains("`name` NOT REGEXP BINARY '^(O''|D'')[A-Z]'", mariaDb.Data.RuleInstanceQuery);
        }

        [Fact]
        public void UnknownBrivitroFunctionFailsTheRule()
        {
            // An unrecognised brivitro function fails the whole rule, with an error message that
            // names the function.
            var result = Director().Process(Context(SharedDatabaseTypeEnum.DatabaseType.PostgreSql,
                "SELECT * FROM {{ table_name }} WHERE brivitro.nosuch({{ column_name }}) = 1"));

            Assert.True(result.IsFailure);
            Assert.Contains(result.Errors, error => error.Message.Contains("brivitro.nosuch"));
        }

        [Fact]
        public void FailedRowsLimitIsPlacedPerDialect()
        {
            // For the same base query and limit 5, SQL Server puts TOP (5) right after SELECT and
            // ends with ORDER BY, while PostgreSQL ends with LIMIT 5; TrimEnd lets trailing
            // whitespace follow the limit.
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
