/*
 * Builds the connection settings object that profiling uses for a given database type, filling it
 * from a stored database row. Types without a dedicated case fall back to a default object built
 * from the connection string alone.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.CustomConnectors;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Common.Enums;
using Brivitro.Import.Enums;
using System;
using System.Linq;

namespace Brivitro.App.DataProfiling.Tools
{
    public class ConnectionDataHelper
    {
        public static IConnectionData Get(ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType, DatabaseRow databaseRow)
        {
            switch (profilingDatabaseType)
            {
                // For BigQuery, the row's User value is passed on as the configuration file path.
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.BigQuery:
                    return new ConnectionDataBigQuery()
                    {
                        ConnectionString = databaseRow?.ConnectionString,
                        Host = databaseRow?.Host,
                        ConfigurationFilePath = databaseRow?.User
                    };
                // Both SQL Server types share one object. IsServerlessPoolType is false only when
                // the DBMS version text contains "Azure SQL Data Warehouse", and it is true for
                // any other version or when the row is null, because null != true.
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer:
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServerOnAzureDedicatedSqlPool:
                    return new ConnectionDataAzureSqlDataWarehouse()
                    {
                        ConnectionString = databaseRow?.ConnectionString,
                        IsServerlessPoolType = databaseRow?.DbmsVersion.Contains("Azure SQL Data Warehouse") != true
                    };
                // For Oracle, the row's connection type is converted to its string form.
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle:
                    return new ConnectionDataOracle()
                    {
                        ConnectionString = databaseRow?.ConnectionString,
                        ConnectionType = ConnectionTypeEnum.TypeToString(databaseRow?.ConnectionType)
                    };
                // Custom connectors also get their data-profiling commands, loaded from the row by
                // the file helper.
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.CustomConnector:
                    return new ConnectionDataCustomConnector()
                    {
                        ConnectionString = databaseRow?.ConnectionString,
                        Commands = CustomConnectorFileHelper.LoadCommandsForDataProfiling(databaseRow)
                    };
                default:
                    return ConnectionData.Default(databaseRow?.ConnectionString);
            }
        }
    }
}
