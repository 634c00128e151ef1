/*
 * Pins how a source database type maps to the profiling dialect used for it, including
 * cross-mappings such as Greenplum to Snowflake and MongoDB to SqlServer. Also checks when
 * profiling is offered at all, and how ColumnNameBuilder writes column expressions for Oracle RAW
 * and BigQuery nested fields. The last test checks that a BigQuery distribution row is read into
 * its typed properties.
 */
using System.Collections.Generic;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Common.Helpers;
using Brivitro.DataSources.DbConnection.GoogleBigquery.Commands.DataProfiling.Model;
using Brivitro.Shared.Enums;
using Google.Apis.Bigquery.v2.Data;
using Google.Cloud.BigQuery.V2;
using Xunit;

namespace Brivitro.DataSources.Tests
{
    public class ProfilingDatabaseTypeTests
    {
        [Theory]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Greenplum, ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Snowflake)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.AzureDatabaseForPostgreSql, ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Oracle_PDB, ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Redshift, ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Redshift)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.MongoDB, ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer)]
        public void Source_platform_maps_to_its_profiling_dialect(SharedDatabaseTypeEnum.DatabaseType databaseType, ProfilingDatabaseTypeEnum.ProfilingDatabaseType expected)
        {
            // Several source types share a dialect: the Azure PostgreSQL variant uses PostgreSql
            // and Oracle_PDB uses Oracle.
            Assert.Equal(expected, ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseType));
        }

        [Fact]
        public void Custom_connector_uses_its_own_dialect_only_for_sql()
        {
            // The custom-connector flag changes the result only for the generic Sql type; a named
            // type such as MySql keeps its own dialect.
            Assert.Equal(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.CustomConnector,
                ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(SharedDatabaseTypeEnum.DatabaseType.Sql, isCustomConnector: true));
            Assert.Equal(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MySql,
                ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(SharedDatabaseTypeEnum.DatabaseType.MySql, isCustomConnector: true));
        }

        [Fact]
        public void Profiling_is_offered_only_where_a_dialect_serves_the_source()
        {
            Assert.True(ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(SharedDatabaseTypeEnum.DatabaseType.Snowflake, false));
            Assert.False(ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(SharedDatabaseTypeEnum.DatabaseType.MongoDB, false));
            // A null type is never supported. With the custom-connector flag only Sql qualifies,
            // so Snowflake becomes unsupported even though it is supported without the flag.
            Assert.False(ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(null, false));
            Assert.True(ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(SharedDatabaseTypeEnum.DatabaseType.Sql, true));
            Assert.False(ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(SharedDatabaseTypeEnum.DatabaseType.Snowflake, true));
        }

        [Fact]
        public void Column_expression_converts_oracle_raw_and_joins_bigquery_paths()
        {
            // The RAW check is case-sensitive. Only upper-case RAW gets RAWTOHEX with the column
            // name as alias; lower-case raw is left as the bare name.
            Assert.Equal("RAWTOHEX(ID) AS ID", ColumnNameBuilder.GetColumnQueryName("ID", null, "RAW", SharedDatabaseTypeEnum.DatabaseType.Oracle));
            Assert.Equal("ID", ColumnNameBuilder.GetColumnQueryName("ID", null, "raw", SharedDatabaseTypeEnum.DatabaseType.Oracle));
            // For BigQuery a parent path is joined to the column with a dot, and a whitespace-only
            // parent counts as no parent.
            Assert.Equal("address.city", ColumnNameBuilder.GetColumnQueryName("city", "address", "STRING", SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery));
            Assert.Equal("city", ColumnNameBuilder.GetColumnQueryName("city", " ", "STRING", SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery));
        }

        [Fact]
        public void BigQuery_value_distribution_row_keeps_its_numeric_value()
        {
            // The schema declares a FLOAT64 value field and an INT64 count field, in the same
            // order as the two values in the row.
            var schema = new TableSchema { Fields = new List<TableFieldSchema> { new() { Name = "value", Type = "FLOAT64" }, new() { Name = "count", Type = "INT64" } } };
            var profile = new InitializableDoubleValueWithCountColumnProfileBigQuery();

            profile.Initialize(new BigQueryRow(schema, new object[] { 3.5, 2L }));

            // The explicit tuple type makes the expected (3.5, 2) compare as double? and long
            // rather than double and int.
            Assert.Equal<(double?, long)>((3.5, 2), (profile.Value, profile.Count));
        }
    }
}
