/*
 * These tests check ConnectionStringParser, which turns a linked service's connection into a host,
 * a database and an SQL language for lineage. Snowflake details come from a JDBC URL's host and
 * its db query parameter. SQL Server details come from a connection string, or, when that is null,
 * from the server and database under typeProperties.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.AzureDataFactorySynapse;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The data-factory import reads each linked service's connection into a server and database, so lineage can be
    /// drawn to the databases documented in the repository.
    /// </summary>
    public class LineageConnectionDetailsTests
    {
        [Fact]
        public void SnowflakeJdbcUrl_GivesHostAndDatabase_AndIsRefusedWithoutOne()
        {
            var details = ConnectionStringParser.ExtractSnowflakeConnectionDetails(
                "jdbc:snowflake://acct.snowflakecomputing.com/?warehouse=WH&db=SALES");

            Assert.Equal("acct.snowflakecomputing.com", details.Hostname);
            Assert.Equal("SALES", details.DatabaseName);
            Assert.Equal(Parsers.Domain.SqlLanguage.Snowflake, details.SqlLanguage);

            // The parser returns null in three cases: when db is missing, when db is repeated, and
            // when the URL has no host.
            Assert.Null(ConnectionStringParser.ExtractSnowflakeConnectionDetails("jdbc:snowflake://acct.snowflakecomputing.com/?warehouse=WH"));
            Assert.Null(ConnectionStringParser.ExtractSnowflakeConnectionDetails("jdbc:snowflake://acct.snowflakecomputing.com/?db=A&db=B"));
            Assert.Null(ConnectionStringParser.ExtractSnowflakeConnectionDetails("jdbc:snowflake:?db=SALES"));
        }

        [Fact]
        public void SqlServer_ReadsTheConnectionString_OrTheCompositeServerAndDatabase()
        {
            var fromString = ConnectionStringParser.ExtractSqlServerConnectionDetails(
                "Data Source=tcp:sql1.example.net,1433;Initial Catalog=Sales;", new Dictionary<string, object>());
            var composite = ConnectionStringParser.ExtractSqlServerConnectionDetails(null, new Dictionary<string, object>
            {
                ["typeProperties"] = JObject.Parse("{\"server\":\"sql2.example.net\",\"database\":\"Finance\"}")
            });

            Assert.Equal("Sales", fromString.DatabaseName);
            // The tcp: prefix and the ",1433" port are removed from Data Source, leaving only the
            // host.
            Assert.Equal("sql1.example.net", fromString.Hostname);
            Assert.Equal(("sql2.example.net", "Finance"), (composite.Hostname, composite.DatabaseName));
            // A Data Source key with no value yields null rather than an empty host.
            Assert.Null(ConnectionStringParser.ExtractSqlServerConnectionDetails("Data Source", new Dictionary<string, object>()));
        }
    }
}
