using System;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport
{
    /// <summary>
    /// What the layers below the desktop program need to know about a source type: whether it can be
    /// profiled and how its column queries read the data length.
    /// </summary>
    public class DatabaseSupportShared : IDatabaseSupportShared
    {
        private static readonly SharedDatabaseTypeEnum.DatabaseType[] profiledTypes =
        {
            SharedDatabaseTypeEnum.DatabaseType.SqlServer, SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabase,
            SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse, SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataEdge,
            SharedDatabaseTypeEnum.DatabaseType.Oracle, SharedDatabaseTypeEnum.DatabaseType.Oracle_PDB,
            SharedDatabaseTypeEnum.DatabaseType.MySql, SharedDatabaseTypeEnum.DatabaseType.MySql8,
            SharedDatabaseTypeEnum.DatabaseType.MariaDb, SharedDatabaseTypeEnum.DatabaseType.PerconaMySql,
            SharedDatabaseTypeEnum.DatabaseType.PerconaMySql8, SharedDatabaseTypeEnum.DatabaseType.AuroraMySql,
            SharedDatabaseTypeEnum.DatabaseType.PostgreSql, SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL,
            SharedDatabaseTypeEnum.DatabaseType.AzureDatabaseForPostgreSql, SharedDatabaseTypeEnum.DatabaseType.Redshift,
            SharedDatabaseTypeEnum.DatabaseType.Db2, SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMi,
            SharedDatabaseTypeEnum.DatabaseType.Db2ForLUW, SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery,
            SharedDatabaseTypeEnum.DatabaseType.Vertica, SharedDatabaseTypeEnum.DatabaseType.Snowflake,
            SharedDatabaseTypeEnum.DatabaseType.SapAse, SharedDatabaseTypeEnum.DatabaseType.SapHana,
            SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery, SharedDatabaseTypeEnum.DatabaseType.Odbc,
            SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse, SharedDatabaseTypeEnum.DatabaseType.Greenplum
        };

        private static readonly SharedDatabaseTypeEnum.DatabaseType[] oracleTypes =
        {
            SharedDatabaseTypeEnum.DatabaseType.Oracle, SharedDatabaseTypeEnum.DatabaseType.Oracle_PDB,
            SharedDatabaseTypeEnum.DatabaseType.OracleEBS, SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft
        };

        public DatabaseSupportShared(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool isCustomConnector)
        {
            DatabaseType = databaseType;
            IsCustomConnector = isCustomConnector;
        }

        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; }

        public bool IsCustomConnector { get; }

        /// <summary>
        /// Custom connectors are profiled only through the generic SQL driver.
        /// </summary>
        public bool HasEnabledProfiling
            => IsCustomConnector
                ? DatabaseType == SharedDatabaseTypeEnum.DatabaseType.Sql
                : DatabaseType.HasValue && profiledTypes.Contains(DatabaseType.Value);

        /// <summary>
        /// Select-list item giving the column's data length as DATA_LENGTH; tableAlias (for example
        /// "COL.") prefixes the column reference. Oracle dictionaries have a DATA_LENGTH column, the
        /// others expose the information-schema CHARACTER_MAXIMUM_LENGTH.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            string alias = tableAlias ?? string.Empty;
            if (DatabaseType.HasValue && oracleTypes.Contains(DatabaseType.Value))
            {
                return $"{alias}DATA_LENGTH AS DATA_LENGTH";
            }
            return $"{alias}CHARACTER_MAXIMUM_LENGTH AS DATA_LENGTH";
        }
    }
}
