/*
 * Builds a CommandsSet for one database type by testing the requested type against a chain of if
 * checks. Each check creates that engine's configuration data, its query builder helpers and the
 * command sets it supports, then returns at once. The caller's timeout goes into every
 * configuration, and the same connection object is passed to each command set built for an engine,
 * except in the branches noted below. Engines differ in which sets they supply, so PKFKTests,
 * BasicStatistics and DataQuality can come back null. A type for which no branch returns ends in
 * DatasourceTypeNotSupportedException.
 */
using System;
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.Commands;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Commands;
using Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Configuration;
using Brivitro.DataSources.DbConnection.CustomConnector.Commands;
using Brivitro.DataSources.DbConnection.CustomConnector.Configuration;
using Brivitro.DataSources.DbConnection.Db2;
using Brivitro.DataSources.DbConnection.Db2.Commands;
using Brivitro.DataSources.DbConnection.Db2.Configuration;
using Brivitro.DataSources.DbConnection.Oracle.Commands;
using Brivitro.DataSources.DbConnection.Oracle.Configuration;
using Brivitro.DataSources.DbConnection.PostgreSql.Commands;
using Brivitro.DataSources.DbConnection.PostgreSql.Configuration;
using Brivitro.DataSources.DbConnection.Redshift.Commands;
using Brivitro.DataSources.DbConnection.Redshift.Configuration;
using Brivitro.DataSources.DbConnection.SqlServer.Commands;
using Brivitro.DataSources.DbConnection.SqlServer.Configuration;
using System.Diagnostics.CodeAnalysis;
using Brivitro.DataSources.DbConnection.MySql.Configuration;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.DbConnection.MySql.Commands;
using Brivitro.DataSources.DbConnection.Snowflake.Configuration;
using Brivitro.DataSources.DbConnection.Snowflake.Commands;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Configuration;
using Brivitro.DataSources.DbConnection.GoogleBigQuery.Commands;

using Brivitro.DataSources.DbConnection.MsFabricDataWarehouse.Commands;
using Brivitro.DataSources.DbConnection.MsFabricDataWarehouse.Configuration;


namespace Brivitro.DataSources.Factories
{
    /// <summary>
    /// Abstract with only a static member, so it is called as
    /// CommandsFactory.GetDbConnectionCommands and never instantiated.
    /// </summary>
    public abstract class CommandsFactory
    {
        /// <summary>
        /// connectionData is read either in full or only for its ConnectionString, depending on
        /// which configuration constructor the engine uses. The connection object is handed to the
        /// command sets, but some branches do not forward it.
        /// </summary>
        public static CommandsSet GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType databaseType,
            IConnectionData connectionData, int timeout, object connection)
        {
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer)
            {
                // SQL Server supplies all four command sets, and all of them share this one
                // configuration instance and one helpers instance.
                var configurationData = new DbConnection.SqlServer.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
                var queryBuilderHelpers = new SqlServerQueryBuilderHelpers();
                var dataProfilingCommandsSet = new DbConnection.SqlServer.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection);
                var dataQualityCommandsSet = new DbConnection.SqlServer.Commands.DataQualityCommandsSet(configurationData, queryBuilderHelpers, connection);
                // Asks the data quality set whether the CLR assembly is installed and records the
                // answer on the helpers instance that is also handed to the profiling set and the
                // returned CommandsSet. This means dataQualityCommandsSet must be created before
                // this line, and the flag is known before the CommandsSet is returned.
                queryBuilderHelpers.UseBrivitroCLRAssembly = dataQualityCommandsSet.IsBrivitroCLRAssemblyInstalled();
                return new CommandsSet(dataProfilingCommandsSet, queryBuilderHelpers,
                    new DbConnection.SqlServer.Commands.PKFKCommandsSet(configurationData, connection),
                    new DbConnection.SqlServer.Commands.BasicStatisticsCommandsSet(configurationData, connection),
                    dataQualityCommandsSet, databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse)
            {
                var configurationData = new DbConnection.AzureSqlDataWarehouse.Configuration.ConfigurationData(connectionData, timeout);
                var queryBuilderHelpers = new AzureSqlDataWarehouseQueryBuilderHelpers();
                // BasicStatistics is passed as null, so callers get no statistics set for this
                // engine.
                return new CommandsSet(new DbConnection.AzureSqlDataWarehouse.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                    queryBuilderHelpers, new DbConnection.AzureSqlDataWarehouse.Commands.PKFKCommandsSet(configurationData, connection), null, new DbConnection.AzureSqlDataWarehouse.Commands.DataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle)
            {
                var configurationData = new DbConnection.Oracle.Configuration.ConfigurationData(connectionData, timeout);
                var queryBuilderHelpers = new OracleQueryBuilderHelpers();
                // The Oracle configuration is built from the full connectionData, and its
                // connection type decides which PKFK and statistics implementations are used.
                var connectionType = configurationData.ConnectionType;
                // string.Equals is case sensitive and ordinal, so "direct" does not match. DIRECT
                // uses the generic PKFK and statistics sets closed over the
                // Oracle.ManagedDataAccess OracleConnection type.
                if (connectionType != null && connectionType.Equals("DIRECT"))
                {
                    return new CommandsSet(
                        new AdoOracleDataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                        queryBuilderHelpers,
                        new DbConnection.Oracle.Commands.PKFKCommandsSet<global::Oracle.ManagedDataAccess.Client.OracleConnection>(configurationData, connection), new DbConnection.Oracle.Commands.BasicStatisticsCommandsSet<global::Oracle.ManagedDataAccess.Client.OracleConnection>(configurationData, connection), new AdoOracleDataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
                }

                // CLOUD_WALLET swaps in the Ado-prefixed PKFK and statistics sets, while profiling
                // and data quality use the same classes as DIRECT. A null or any other connection
                // type skips both returns, matches none of the later checks and reaches the
                // exception at the end.
                if (connectionType != null && connectionType.Equals("CLOUD_WALLET"))
                {
                    return new CommandsSet(
                        new AdoOracleDataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                        queryBuilderHelpers,
                        new AdoOraclePKFKCommandsSet(configurationData, connection),
                        new AdoOracleBasicStatisticsCommandsSet(configurationData, connection), new AdoOracleDataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
                }
            }

            // MySQL and MariaDB share one branch with the same configuration and command set
            // classes; only the helpers differ.
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MySql || databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MariaDb)
            {
                var configurationData = new DbConnection.MySql.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
                // The cast gives both arms of the conditional the common type
                // MySqlQueryBuilderHelpers. MariaDb gets the MariaDb helpers and MySql gets the
                // plain ones.
                var queryBuilderHelpers = databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MariaDb ? (MySqlQueryBuilderHelpers)new MariaDbQueryBuilderHelpers() : new MySqlQueryBuilderHelpers();
                // The profiling set receives its own ConfigurationData, built from the same
                // connection string and timeout. It does not get the configurationData instance
                // that the other three sets share.
                return new CommandsSet(new DbConnection.MySql.Commands.DataProfilingCommandsSet( new DbConnection.MySql.Configuration.ConfigurationData(connectionData.ConnectionString, timeout), queryBuilderHelpers, connection),
                    queryBuilderHelpers, new DbConnection.MySql.Commands.PKFKCommandsSet(configurationData, connection), new DbConnection.MySql.Commands.BasicStatisticsCommandsSet(configurationData, connection), new DbConnection.MySql.Commands.DataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql)
            {
                // PostgreSQL supplies all four sets from one shared configuration instance and one
                // helpers instance.
                var configurationData = new DbConnection.PostgreSql.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
                var queryBuilderHelpers = new PostgreSqlQueryBuilderHelpers();
                return new CommandsSet(new DbConnection.PostgreSql.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                    queryBuilderHelpers, new DbConnection.PostgreSql.Commands.PKFKCommandsSet(configurationData, connection),
                    new DbConnection.PostgreSql.Commands.BasicStatisticsCommandsSet(configurationData, connection), new DbConnection.PostgreSql.Commands.DataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Redshift)
            {
                var configurationData = new DbConnection.Redshift.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
                var queryBuilderHelpers = new RedshiftQueryBuilderHelpers();
                // This uses the four-argument constructor, so DataQuality stays null for Redshift.
                return new CommandsSet(new DbConnection.Redshift.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                    queryBuilderHelpers, new DbConnection.Redshift.Commands.PKFKCommandsSet(configurationData, connection),
                    new DbConnection.Redshift.Commands.BasicStatisticsCommandsSet(configurationData, connection), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Db2)
            {
               var configurationData = new DbConnection.Db2.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
               var queryBuilderHelpers = new Db2QueryBuilderHelpers();
               // Profiling only: the three-argument constructor leaves PKFKTests, BasicStatistics
               // and DataQuality null. The Vertica, SAP ASE and SAP HANA branches below follow the
               // same shape.
               return new CommandsSet(new DbConnection.Db2.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                       queryBuilderHelpers, databaseType);
            }
            
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Vertica)
            {
               var configurationData = new DbConnection.Vertica.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
               var queryBuilderHelpers = new VerticaQueryBuilderHelpers();
               return new CommandsSet(new DbConnection.Vertica.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                       queryBuilderHelpers, databaseType);
            }
            

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Snowflake)
            {
                var configurationData = new DbConnection.Snowflake.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
                var queryBuilderHelpers = new SnowflakeQueryBuilderHelpers();
                // Snowflake supplies all four sets, built the same way as PostgreSQL.
                return new CommandsSet(new DbConnection.Snowflake.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                    queryBuilderHelpers, new DbConnection.Snowflake.Commands.PKFKCommandsSet(configurationData, connection),
                    new DbConnection.Snowflake.Commands.BasicStatisticsCommandsSet(configurationData, connection), new DbConnection.Snowflake.Commands.DataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SapAse)
            {
               var configurationData = new DbConnection.SapAse.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
               var queryBuilderHelpers = new SapAseQueryBuilderHelpers();
               return new CommandsSet(new DbConnection.SapAse.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                       queryBuilderHelpers, databaseType);
            }
            
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SapHana)
            {
               var configurationData = new DbConnection.SapHana.Configuration.ConfigurationData(connectionData.ConnectionString, timeout);
               var queryBuilderHelpers = new SapHanaQueryBuilderHelpers(); 
               return new CommandsSet(new DbConnection.SapHana.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                       queryBuilderHelpers, databaseType);
            }
            
              if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.GoogleBigQuery)
            {
               // The configuration is built from the full connectionData rather than only its
               // connection string.
               var configurationData = new DbConnection.GoogleBigQuery.Configuration.ConfigurationData(connectionData, timeout);
               var queryBuilderHelpers = new GoogleBigQueryQueryBuilderHelpers(); 
               // The profiling set is created without the connection argument, so the caller's
               // connection is not used here, and the other three sets stay null.
               return new CommandsSet(new DbConnection.GoogleBigQuery.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers),
                       queryBuilderHelpers, databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MsFabricDataWarehouse)
            {
                var configurationData = new DbConnection.MsFabricDataWarehouse.Configuration.ConfigurationData(connectionData, timeout);
                var queryBuilderHelpers = new MsFabricDataWarehouseQueryBuilderHelpers();
                // Same shape as Azure SQL Data Warehouse: there is no statistics set, while PKFK
                // and data quality sets are present.
                return new CommandsSet(new DbConnection.MsFabricDataWarehouse.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, connection),
                    queryBuilderHelpers, new DbConnection.MsFabricDataWarehouse.Commands.PKFKCommandsSet(configurationData, connection), null, new DbConnection.MsFabricDataWarehouse.Commands.DataQualityCommandsSet(configurationData, queryBuilderHelpers, connection), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.CustomConnector)
            {
                var configurationData = new DbConnection.CustomConnector.Configuration.ConfigurationData(connectionData, timeout);
                var queryBuilderHelpers = new DbConnection.CustomConnector.Commands.QueryBuilderHelpers();
                // The profiling set receives null instead of the caller's connection.
                var dataProfilingCommandsSet = new DbConnection.CustomConnector.Commands.DataProfilingCommandsSet(configurationData, queryBuilderHelpers, null);
                // The helpers get a back-reference to the profiling set that already holds them.
                // It can only be assigned after both objects exist, which leaves the two objects
                // referring to each other.
                queryBuilderHelpers.DataProfilingCommandsSet = dataProfilingCommandsSet;
                return new CommandsSet(dataProfilingCommandsSet, queryBuilderHelpers, databaseType);
            }
            

            // This is reached for unmatched types and for Oracle connection types other than
            // DIRECT or CLOUD_WALLET. The interpolation formats the enum value into the message.
            throw new DatasourceTypeNotSupportedException($"Provided database ({databaseType}) is not supported.");
        }
    }
}
