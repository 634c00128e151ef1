/*
 * Checks the SQL fragments each dialect's query builder writes: quoted object names, the row-limit
 * part, the regex test used by data-quality rules, table sampling, and identifier escaping.
 * Builders come from QueryBuilderFactory by source database type. The SQL Server test casts to the
 * concrete helper to switch on its CLR option. The sampling test swaps the current culture to show
 * that numbers are formatted the same in any culture.
 */
using System;
using System.Globalization;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.DataSources.Tests
{
    public class QueryBuildersTests
    {
        /// <summary>
        /// Each row gives a dialect's quoting (brackets, backticks or double quotes) and its limit
        /// form (TOP, LIMIT, ROWNUM or FETCH FIRST). SAP ASE writes TOP without the parentheses SQL
        /// Server uses.
        /// </summary>
        [Theory]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.SqlServer, "[sales].[orders]", "TOP (10)")]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.MySql, "`sales`.`orders`", "LIMIT 10")]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, "\"sales\".\"orders\"", "LIMIT 10")]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Oracle, "\"sales\".\"orders\"", "ROWNUM <= 10")]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Db2, "\"sales\".\"orders\"", "FETCH FIRST 10 ROWS ONLY")]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.SapAse, "[sales].[orders]", "TOP 10")]
        public void Factory_picks_the_dialect_of_the_source_for_profiling_query_parts(SharedDatabaseTypeEnum.DatabaseType databaseType, string objectName, string maxResultsPart)
        {
            var queryBuilder = QueryBuilderFactory.GetQueryBuilder(databaseType);

            Assert.Equal(objectName, queryBuilder.GetObjectName("sales", "orders"));
            Assert.Equal(maxResultsPart, queryBuilder.GetMaxResultsQueryPart(10));
        }

        [Fact]
        public void Data_quality_regex_rule_is_written_in_each_dialect()
        {
            var postgreSql = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.PostgreSql);
            var mySql = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.MySql);

            // GetFieldName quotes the column before it is passed in. PostgreSQL uses the ~
            // operator, while MySQL uses REGEXP_LIKE with the c flag and doubles the apostrophe in
            // the pattern.
            Assert.Equal("\"code\" ~ '^[0-9]+$'", postgreSql.GetRegexFunction(postgreSql.GetFieldName("code"), "^[0-9]+$"));
            Assert.Equal("REGEXP_LIKE(`code`, 'it''s', 'c')", mySql.GetRegexFunction(mySql.GetFieldName("code"), "it's"));
        }

        [Fact]
        public void Sql_server_regex_needs_the_clr_assembly()
        {
            var sqlServer = (SqlServerQueryBuilderHelpers)QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.SqlServer);

            // Without the CLR assembly, SQL Server has no regex, so the builder throws
            // NotImplementedException. Here the pattern is passed already quoted and is written as
            // given, unlike the calls above, which quote a raw pattern.
            Assert.Throws<NotImplementedException>(() => sqlServer.GetRegexFunction("[code]", "'^[0-9]+$'"));

            // The flag is a mutable property, so this builder instance keeps it for later calls;
            // the CLR function is compared with 1 to select matches.
            sqlServer.UseBrivitroCLRAssembly = true;
            Assert.Equal("[dbo].[Brivitro_RegEx_IsMatch]([code], '^[0-9]+$') = 1", sqlServer.GetRegexFunction("[code]", "'^[0-9]+$'"));
        }

        [Fact]
        public void Azure_dw_samples_only_dedicated_pool_tables()
        {
            var azureDw = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse);

            // Passing false as the second argument gives TABLESAMPLE with NOLOCK. Setting
            // isServerlessPoolType, or passing true as the second argument, returns an empty
            // string instead.
            Assert.Equal("TABLESAMPLE(25 PERCENT) WITH (NOLOCK)", azureDw.GetTableSample(25, false, 100));
            Assert.Equal(string.Empty, azureDw.GetTableSample(25, false, 100, isServerlessPoolType: true));
            Assert.Equal(string.Empty, azureDw.GetTableSample(25, true, 100));
        }

        [Fact]
        public void Table_sample_percent_is_written_with_a_dot_in_any_culture()
        {
            var culture = CultureInfo.CurrentCulture;
            // In de-DE, 1.5 is written 1,5, which would be invalid SQL, so the builders must write
            // a dot regardless. The culture is restored in finally so other tests are unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Oracle and Db2 print six decimals, Azure and BigQuery print the shortest form,
                // and BigQuery adds a space on both sides.
                Assert.Equal("SAMPLE(1.500000)", QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.Oracle).GetTableSample(1.5, false, 10));
                Assert.Equal("TABLESAMPLE SYSTEM(1.500000)", QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.Db2).GetTableSample(1.5, false, 10));
                Assert.Equal("TABLESAMPLE(1.5 PERCENT) WITH (NOLOCK)", QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse).GetTableSample(1.5, false, 10));
                Assert.Equal(" TABLESAMPLE SYSTEM(1.5 PERCENT) ", QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery).GetTableSample(1.5, false, 10));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Quotes_inside_names_are_escaped()
        {
            var postgreSql = QueryBuilderFactory.GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType.PostgreSql);

            // A double quote inside an identifier is doubled, so my"schema becomes "my""schema".
            Assert.Equal("\"my\"\"schema\".\"t\"", postgreSql.GetObjectName("my\"schema", "t"));
        }
    }
}
