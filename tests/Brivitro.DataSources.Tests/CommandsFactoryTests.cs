/*
 * Pins which command sets CommandsFactory returns for each profiling database type. PostgreSQL
 * gets all four sets plus its own query-builder helper, while Redshift and Vertica get subsets
 * with null for what they lack. MariaDB shares the MySQL commands but keeps its own dialect
 * helper. Oracle and Azure SQL Data Warehouse reject connection data of the wrong shape. The
 * custom connector's helper is filled from SQL templates that the caller passes inside the
 * connection data.
 */
using System;
using System.Collections.Generic;
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Factories;
using Brivitro.DataSources.QueryBuilders;
using Xunit;

namespace Brivitro.DataSources.Tests
{
    public class CommandsFactoryTests
    {
        /// <summary>
        /// Shared by the PostgreSQL and Redshift tests; the factory accepts the same string for
        /// both engine types.
        /// </summary>
        private const string PostgreSqlConnectionString = "Host=127.0.0.1;Database=sales;Username=reader";

        [Fact]
        public void PostgreSql_gets_every_command_set_of_its_engine()
        {
            var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql,
                ConnectionData.Default(PostgreSqlConnectionString), 30, null);

            Assert.IsType<DbConnection.PostgreSql.Commands.DataProfilingCommandsSet>(commands.DataProfiling);
            Assert.IsType<DbConnection.PostgreSql.Commands.PKFKCommandsSet>(commands.PKFKTests);
            Assert.IsType<DbConnection.PostgreSql.Commands.BasicStatisticsCommandsSet>(commands.BasicStatistics);
            Assert.IsType<DbConnection.PostgreSql.Commands.DataQualityCommandsSet>(commands.DataQuality);
            Assert.IsType<PostgreSqlQueryBuilderHelpers>(commands.QueryBuilderHelpers);
            Assert.Equal(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql, commands.ProfilingDatabaseType);
        }

        [Fact]
        public void Redshift_gets_its_own_engine_without_data_quality()
        {
            var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Redshift,
                ConnectionData.Default(PostgreSqlConnectionString), 30, null);

            Assert.IsType<DbConnection.Redshift.Commands.DataProfilingCommandsSet>(commands.DataProfiling);
            Assert.IsType<DbConnection.Redshift.Commands.PKFKCommandsSet>(commands.PKFKTests);
            Assert.IsType<DbConnection.Redshift.Commands.BasicStatisticsCommandsSet>(commands.BasicStatistics);
            // A null set means the engine offers no commands of that kind, so callers must check
            // DataQuality for null before using it on Redshift.
            Assert.Null(commands.DataQuality);
            Assert.IsType<RedshiftQueryBuilderHelpers>(commands.QueryBuilderHelpers);
        }

        [Fact]
        public void MariaDb_runs_the_MySql_commands_with_its_own_dialect()
        {
            // MariaDB reuses the MySQL profiling commands, but its SQL text builder is
            // MariaDbQueryBuilderHelpers, so its query parts can differ from MySQL's.
            var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MariaDb,
                ConnectionData.Default("Server=127.0.0.1;Database=sales"), 30, null);

            Assert.IsType<DbConnection.MySql.Commands.DataProfilingCommandsSet>(commands.DataProfiling);
            Assert.IsType<MariaDbQueryBuilderHelpers>(commands.QueryBuilderHelpers);
        }

        [Fact]
        public void Vertica_gets_profiling_only()
        {
            var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Vertica,
                ConnectionData.Default("Host=127.0.0.1;Database=sales"), 30, null);

            Assert.IsType<DbConnection.Vertica.Commands.DataProfilingCommandsSet>(commands.DataProfiling);
            // Vertica fills only DataProfiling; the key-test, statistics and data-quality sets are
            // all null.
            Assert.Null(commands.PKFKTests);
            Assert.Null(commands.BasicStatistics);
            Assert.Null(commands.DataQuality);
        }

        [Fact]
        public void Oracle_with_an_unknown_connection_type_is_not_supported()
        {
            // Oracle needs ConnectionDataOracle, and its ConnectionType decides the engine. The
            // value "direct" given here is not accepted, so the factory throws
            // DatasourceTypeNotSupportedException instead of picking one.
            var connectionData = new ConnectionDataOracle { ConnectionString = "Data Source=127.0.0.1/XE", ConnectionType = "direct" };

            Assert.Throws<DatasourceTypeNotSupportedException>(() =>
                CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle, connectionData, 30, null));
        }

        [Fact]
        public void Azure_dw_needs_its_own_connection_data()
        {
            // Plain ConnectionData is rejected with ArgumentException for Azure SQL Data
            // Warehouse. The type-specific ConnectionDataAzureSqlDataWarehouse, which carries
            // IsServerlessPoolType, is required.
            Assert.Throws<ArgumentException>(() =>
                CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse,
                    ConnectionData.Default("Server=127.0.0.1"), 30, null));

            var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse,
                new ConnectionDataAzureSqlDataWarehouse { ConnectionString = "Server=127.0.0.1", IsServerlessPoolType = true }, 30, null);
            // Even with the right connection data, this engine offers no basic statistics.
            Assert.IsType<DbConnection.AzureSqlDataWarehouse.Commands.DataProfilingCommandsSet>(commands.DataProfiling);
            Assert.Null(commands.BasicStatistics);
        }

        [Fact]
        public void Custom_connector_takes_its_query_parts_from_its_own_templates()
        {
            // Commands maps a name of the form Set.Method to a SQL template, and
            // {@CUSTOM_PARAMETER_MAX_RESULTS} in that template is replaced with the requested
            // count.
            var connectionData = new ConnectionDataCustomConnector
            {
                ConnectionString = "Driver={Custom};Server=127.0.0.1",
                Commands = new Dictionary<string, string>
                {
                    ["DataProfiling.GetMaxResultsQueryPart"] = "FETCH FIRST {@CUSTOM_PARAMETER_MAX_RESULTS} ROWS ONLY"
                }
            };

            var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.CustomConnector, connectionData, 30, null);

            // With 25 the placeholder becomes 25. With null no limit is wanted, so the helper
            // returns an empty string rather than the template with a blank value.
            Assert.Equal("FETCH FIRST 25 ROWS ONLY", commands.QueryBuilderHelpers.GetMaxResultsQueryPart(25));
            Assert.Equal(string.Empty, commands.QueryBuilderHelpers.GetMaxResultsQueryPart(null));
        }
    }
}
