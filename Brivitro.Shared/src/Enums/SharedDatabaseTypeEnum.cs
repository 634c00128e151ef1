/*
 * Defines every source kind the program knows and converts between the enum, the upper-case code
 * kept in the repository and the name shown to users. A case-insensitive code table, built once
 * from the member names plus the special manual code, handles all reading from strings. The string
 * overloads of the kind tests go through this table, so an unknown code simply fails each test.
 * Writing upper-cases the member name, so reading and writing stay in step only while member names
 * stay distinct ignoring case. Fixed arrays define the manual, interface-table, catalog and
 * custom-connector groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Kinds of documented sources (databases, BI tools, pipelines, catalogs). The repository stores a
    /// kind as the upper-case member name (SqlServer is "SQLSERVER"); a manual database is "MANUAL".
    /// </summary>
    public static class SharedDatabaseTypeEnum
    {
        public enum DatabaseType
        {
            Access,
            Airbyte,
            Airflow,
            AmazonAurora,
            AmazonKeyspaces,
            AmazonQuickSight,
            AmazonS3,
            AmazonS3File,
            AmazonTimestream,
            ApacheAtlas,
            Astra,
            Athena,
            AuroraMySql,
            AuroraPostgreSQL,
            AWSGlue,
            AwsGlueDataCatalog,
            AwsGlueDataCatalogOnPremPostgreSql,
            AwsGlueDataCatalogOnPremSqlServer,
            Azure_SQL_ManagedInstance,
            AzureAsTabular,
            AzureAstra,
            AzureAthena,
            AzureBlobStorage,
            AzureDatabaseForPostgreSql,
            AzureDataFactory,
            AzureDataLake,
            AzureDevOps,
            AzureInnoDb,
            AzurePgSql,
            AzureSql,
            AzureSqlDatabase,
            AzureSqlDatabasePool,
            AzureSqlDataEdge,
            AzureSqlDataWarehouse,
            AzureSqlMi,
            AzureSsas,
            AzureStorage,
            AzureSynapseAnalytics,
            AzureSynapsePipelines,
            AzureUnityCatalog,
            brivitro_postgres,
            BrivitroInventory,
            BrivitroInventory2,
            Cassandra,
            Cdp_Hive,
            ClickHouse,
            Cloudera,
            Coalesce,
            CockroachDb,
            CosmosDB,
            CosmosDbCassandraApi,
            CosmosDbGremlinApi,
            CosmosDbMongo,
            CosmosDbMongoApi,
            CosmosDbSql,
            CosmosDbSqlApi,
            CosmosDbTableApi,
            Couchbase,
            CustomConnector,
            Dagster,
            Databricks,
            Databricks_APACHE_HIVE,
            Databricks_Unity,
            DataCosmosMongoDb,
            Datasphere,
            Dataverse,
            Dataverse_Legacy,
            Db2,
            Db2ForIBMi,
            Db2ForIBMiBigQuery,
            Db2ForLUW,
            Db2ISeries,
            Db2Midrange,
            DBT,
            DbtCloud,
            DbtCloud_Legacy,
            DbtCore,
            DdlScript,
            DenodoVirtualDataPort,
            DocumentDB,
            Domo,
            Dremio,
            Druid,
            DynamicsCrm,
            DynamoDB,
            Elasticsearch,
            Essbase,
            Exasol,
            ExcelFile,
            FileInputTables,
            Firebird,
            Fivetran,
            FTP,
            FTP_SFTP,
            GoogleAnalyticsUniversal,
            GoogleBigQuery,
            GoogleCloudStorage,
            Greenplum,
            Hevo,
            Hive,
            HiveMetaDataEimdlMsSql,
            HiveMetaDataEimdlMsSqlPartition,
            HiveMetaDataEimemrMySql,
            HiveMetaDataEimemrMySqlPartition,
            HiveMetaDataEimemrPgSql,
            HiveMetastoreAzureSQL,
            HiveMetastoreMariaDB,
            HiveMetastoreMySQL,
            HiveMetastorePostgreSQL,
            HiveMetastoreSQLServer,
            Impala,
            ImpalaMetastoreSqlServer,
            ImpalaMetastoreSqlServerDatabasePool,
            Informatica,
            Informix,
            Ingres,
            InterBase,
            InterfaceTables,
            InterfaceTablesReporting,
            ITableau,
            Kafka,
            Kylin,
            LocalFile,
            Looker,
            LookerStudio,
            ManualDatabase,
            ManualDatabase_Legacy,
            MariaDb,
            Matillion,
            Metabase,
            MicrosoftDynamics365,
            MicroStrategy,
            Mode,
            MongoDB,
            MsFabric,
            MsFabric_Report,
            MsFabric_SemanticModel,
            MsFabric_Warehouse,
            MsFabricDataFactory,
            MsFabricDataWarehouse,
            MsFabricLakehouse,
            MsFabricLakehouse_SqlAnalyticsEndpoint,
            MsFabricPowerBi,
            MsFabricRealTimeAnalytics,
            MSSQLDatacatalog,
            MySql,
            MySql8,
            MySqlDatacatalog,
            MySqlEnterpriseLineage,
            Neo4j,
            Netezza,
            NetSuite,
            Odbc,
            OpenAPI,
            OpenLineage,
            Oracle,
            Oracle_PDB,
            OracleConnector,
            OracleEBS,
            OracleEnterpriseLineage,
            OracleEnterpriseLineageWithAutonomousDatabase,
            OraclePeopleSoft,
            Outlook_365,
            PasteMetadata,
            PasteMetadataReporting,
            Percona,
            PerconaMySql,
            PerconaMySql8,
            Pinot,
            PostgreSql,
            PostgreSQLDatacatalog,
            PostgreSqlEnterpriseLineage,
            PowerBi,
            PowerBiDataset,
            PowerBIReport,
            PowerBiReports,
            PowerBiReportsAndDataset,
            PowerBiReportServer,
            PowerBiServer,
            PowerCenter,
            Prefect,
            Presto,
            Progress,
            Purview,
            PurviewScanning,
            PurviewScanningSqlServerDatabase,
            Qlik,
            QlikSense,
            QlikSenseOnPrem,
            Redash,
            RedashMultiple,
            Redshift,
            Redshift_OdbcMySql,
            Redshift_OdbcPostgreSql,
            Reporting,
            Salesforce,
            SalesforceCommerce,
            SapAse,
            SapBusinessObjects,
            SapBw,
            SapHana,
            SapHanaReporting,
            SAPODP,
            SCYLLA,
            Sharepoint,
            SharePointLists,
            Sigma,
            SingleStore,
            Snowflake,
            Snowflake_OLD,
            SnowflakeEnterpriseLineage,
            Solr,
            Sql,
            SqlAnywhere,
            SqlFile,
            SqLite,
            SqlServer,
            SQLServerOnline,
            SsasMultidimensional,
            SsasTabular,
            SsasTabular_OLD,
            SSIS,
            SSRS,
            Superset,
            Sybase,
            SybaseIQ,
            Synapse,
            Tableau,
            TableauNoSqlScript,
            TableauReporting,
            Talend,
            Teradata,
            ThoughtSpot,
            Trino,
            Vectorwise,
            Vertica,
            Yellowbrick,
            /// <summary>
            /// These two are declared after the alphabetical run. Adding new members at the end, as
            /// here, keeps the implicit numeric values of every earlier member unchanged.
            /// </summary>
            Databricks_SQL,
            GreenplumPostgreSQL
        }

        /// <summary>
        /// TypeToString writes this code for ManualDatabase instead of "MANUALDATABASE", and
        /// BuildCodes maps it back, so the pair round-trips. ManualDatabase_Legacy gets no special
        /// code and is stored as "MANUALDATABASE_LEGACY".
        /// </summary>
        private const string MANUAL_DATABASE_CODE = "MANUAL";

        /// <summary>
        /// Built once, when the type is initialized. BuildCodes reads only the constant, so its
        /// place among the static initializers is harmless. If it read displayNames or the arrays
        /// below, it would see null, because those initializers run later in textual order.
        /// </summary>
        private static readonly Dictionary<string, DatabaseType> typesByCode = BuildCodes();

        /// <summary>
        /// Display names that word splitting of the member name would not give.
        /// </summary>
        private static readonly Dictionary<DatabaseType, string> displayNames = new Dictionary<DatabaseType, string>
        {
            { DatabaseType.SqlServer, "SQL Server" },
            { DatabaseType.AzureSqlDatabase, "Azure SQL Database" },
            { DatabaseType.AzureSqlDataWarehouse, "Azure Synapse Analytics (SQL Data Warehouse)" },
            { DatabaseType.AzureSqlDataEdge, "Azure SQL Edge" },
            { DatabaseType.MySql, "MySQL" },
            { DatabaseType.MySql8, "MySQL 8" },
            { DatabaseType.MariaDb, "MariaDB" },
            { DatabaseType.PostgreSql, "PostgreSQL" },
            { DatabaseType.AuroraPostgreSQL, "Amazon Aurora PostgreSQL" },
            { DatabaseType.AuroraMySql, "Amazon Aurora MySQL" },
            { DatabaseType.Redshift, "Amazon Redshift" },
            { DatabaseType.Athena, "Amazon Athena" },
            { DatabaseType.AmazonS3, "Amazon S3" },
            { DatabaseType.DynamoDB, "Amazon DynamoDB" },
            { DatabaseType.Db2, "IBM Db2" },
            { DatabaseType.GoogleBigQuery, "Google BigQuery" },
            { DatabaseType.SapHana, "SAP HANA" },
            { DatabaseType.SapAse, "SAP ASE" },
            { DatabaseType.SapBusinessObjects, "SAP BusinessObjects" },
            { DatabaseType.MongoDB, "MongoDB" },
            { DatabaseType.CosmosDB, "Azure Cosmos DB" },
            { DatabaseType.Odbc, "ODBC" },
            { DatabaseType.DBT, "dbt" },
            { DatabaseType.DbtCore, "dbt Core" },
            { DatabaseType.DbtCloud, "dbt Cloud" },
            { DatabaseType.PowerBi, "Power BI" },
            { DatabaseType.PowerBiDataset, "Power BI Dataset" },
            { DatabaseType.SSIS, "SQL Server Integration Services (SSIS)" },
            { DatabaseType.SSRS, "SQL Server Reporting Services (SSRS)" },
            { DatabaseType.SsasTabular, "SSAS Tabular" },
            { DatabaseType.SsasMultidimensional, "SSAS Multidimensional" },
            { DatabaseType.OpenAPI, "OpenAPI" },
            { DatabaseType.ManualDatabase, "Manual database" },
            { DatabaseType.Purview, "Microsoft Purview" },
            { DatabaseType.Dataverse, "Microsoft Dataverse" },
            { DatabaseType.SharePointLists, "SharePoint Lists" },
            { DatabaseType.AmazonQuickSight, "Amazon QuickSight" },
            { DatabaseType.MsFabric, "Microsoft Fabric" },
            { DatabaseType.MsFabricDataWarehouse, "Microsoft Fabric Data Warehouse" },
            { DatabaseType.MsFabricPowerBi, "Microsoft Fabric Power BI" },
            { DatabaseType.Sql, "SQL" }
        };

        private static readonly DatabaseType[] interfaceTablesTypes =
        {
            DatabaseType.InterfaceTables, DatabaseType.InterfaceTablesReporting
        };

        /// <summary>
        /// Includes the legacy manual kind, so IsManualDatabase and SynchronizeText treat a stored
        /// "MANUALDATABASE_LEGACY" the same as "MANUAL".
        /// </summary>
        private static readonly DatabaseType[] manualTypes =
        {
            DatabaseType.ManualDatabase, DatabaseType.ManualDatabase_Legacy
        };

        /// <summary>
        /// Metadata catalogs: their objects come from another tool's catalog, not from a database.
        /// </summary>
        private static readonly DatabaseType[] catalogConnectors =
        {
            DatabaseType.ApacheAtlas, DatabaseType.Purview, DatabaseType.PurviewScanning,
            DatabaseType.PurviewScanningSqlServerDatabase, DatabaseType.Cloudera, DatabaseType.AwsGlueDataCatalog,
            DatabaseType.AwsGlueDataCatalogOnPremPostgreSql, DatabaseType.AwsGlueDataCatalogOnPremSqlServer,
            DatabaseType.AzureUnityCatalog
        };

        /// <summary>
        /// Drivers a custom connector file may name: the generic SQL and ODBC drivers and the relational
        /// databases whose connections the program opens itself.
        /// </summary>
        private static readonly DatabaseType[] customConnectorDrivers =
        {
            DatabaseType.Sql, DatabaseType.Odbc, DatabaseType.SqlServer, DatabaseType.AzureSqlDatabase, DatabaseType.MySql,
            DatabaseType.MariaDb, DatabaseType.PostgreSql, DatabaseType.Oracle, DatabaseType.Snowflake, DatabaseType.Redshift,
            DatabaseType.Db2, DatabaseType.Teradata
        };

        /// <summary>
        /// Keys are member names compared with OrdinalIgnoreCase, so "sqlserver", "SQLSERVER" and
        /// "SqlServer" all find SqlServer. The upper-cased code written by TypeToString is always
        /// found again.
        /// </summary>
        private static Dictionary<string, DatabaseType> BuildCodes()
        {
            var codes = new Dictionary<string, DatabaseType>(StringComparer.OrdinalIgnoreCase);
            foreach (DatabaseType type in Enum.GetValues(typeof(DatabaseType)))
            {
                // The indexer is used rather than Add, so a later name equal to an earlier one
                // ignoring case overwrites it instead of throwing.
                codes[type.ToString()] = type;
            }
            // Added after the loop so the manual code always resolves to ManualDatabase. No member
            // is named MANUAL in any casing, so no member entry is lost.
            codes[MANUAL_DATABASE_CODE] = DatabaseType.ManualDatabase;
            return codes;
        }

        /// <summary>
        /// Code stored in the repository; null for null.
        /// </summary>
        public static string TypeToString(DatabaseType? databaseType)
        {
            if (!databaseType.HasValue)
            {
                return null;
            }
            if (databaseType == DatabaseType.ManualDatabase)
            {
                return MANUAL_DATABASE_CODE;
            }
            // Example: DbtCloud_Legacy is written as "DBTCLOUD_LEGACY", keeping the underscore,
            // and StringToType reads it back because the lookup ignores case.
            return databaseType.Value.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Reads a code or member name, ignoring case; null for an empty or unknown code.
        /// </summary>
        public static DatabaseType? StringToType(string databaseType)
        {
            // Whitespace-only input is treated like null and empty.
            if (string.IsNullOrWhiteSpace(databaseType))
            {
                return null;
            }
            // The input is trimmed before lookup, so " mysql " gives MySql. Keys are names only,
            // so a numeric string such as "5" finds nothing and gives null.
            return typesByCode.TryGetValue(databaseType.Trim(), out DatabaseType type) ? type : (DatabaseType?)null;
        }

        /// <summary>
        /// Name shown to the user: a known product name, otherwise the member name split into words.
        /// </summary>
        public static string TypeToStringForDisplay(DatabaseType? databaseType)
        {
            if (!databaseType.HasValue)
            {
                return null;
            }
            // Product names in the table take precedence; the word splitting below is used only
            // for members that have no entry.
            if (displayNames.TryGetValue(databaseType.Value, out string name))
            {
                return name;
            }

            string member = databaseType.Value.ToString();
            var text = new StringBuilder(member.Length + 8);
            // Each underscore becomes a space. An upper-case letter gets a space before it when
            // the previous character is lower-case, or when it ends a run of capitals and the next
            // letter is lower-case. Trace: PowerBIReport gives "Power BI Report", and
            // Azure_SQL_ManagedInstance gives "Azure SQL Managed Instance". A capital right after
            // a digit gets no space, so Db2ForLUW gives "Db2For LUW".
            for (int i = 0; i < member.Length; i++)
            {
                char c = member[i];
                if (c == '_')
                {
                    text.Append(' ');
                    continue;
                }
                // The check on member[i - 1] stops a second space after an underscore. The i + 1
                // bound keeps a trailing capital, as in the W of Db2ForLUW, from reading past the
                // end.
                if (i > 0 && char.IsUpper(c) && member[i - 1] != '_'
                    && (char.IsLower(member[i - 1]) || (i + 1 < member.Length && char.IsLower(member[i + 1]) && char.IsUpper(member[i - 1]))))
                {
                    text.Append(' ');
                }
                text.Append(c);
            }
            return text.ToString();
        }

        public static bool IsManualDatabase(DatabaseType? databaseType)
        {
            return databaseType.HasValue && manualTypes.Contains(databaseType.Value);
        }

        /// <summary>
        /// Goes through StringToType, so a null, blank or unknown code is not manual. "MANUAL",
        /// "manualdatabase" and "MANUALDATABASE_LEGACY" are manual.
        /// </summary>
        public static bool IsManualDatabase(string databaseType)
        {
            return IsManualDatabase(StringToType(databaseType));
        }

        public static bool IsOneOfInterfaceTablesDatabaseType(DatabaseType? databaseType)
        {
            return databaseType.HasValue && interfaceTablesTypes.Contains(databaseType.Value);
        }

        /// <summary>
        /// Goes through StringToType, so a null, blank or unknown code gives false.
        /// </summary>
        public static bool IsOneOfInterfaceTablesDatabaseType(string databaseType)
        {
            return IsOneOfInterfaceTablesDatabaseType(StringToType(databaseType));
        }

        /// <summary>
        /// Has no string overload; callers holding a stored code convert it with StringToType
        /// first.
        /// </summary>
        public static bool IsCatalogConnector(DatabaseType? databaseType)
        {
            return databaseType.HasValue && catalogConnectors.Contains(databaseType.Value);
        }

        /// <summary>
        /// Takes a non-nullable kind and checks only the fixed driver list, so kinds such as
        /// Oracle_PDB or MySql8 are rejected even when they are close relatives of listed drivers.
        /// </summary>
        public static bool IsAvailableForCustomConnector(DatabaseType databaseType)
        {
            return customConnectorDrivers.Contains(databaseType);
        }

        /// <summary>
        /// Caption of the import-changes command; null for manual databases, which are not imported
        /// from a source.
        /// </summary>
        public static string SynchronizeText(DatabaseType? databaseType)
        {
            // Every kind that is present and not manual gets the same caption; only null and the
            // two manual kinds give null.
            if (!databaseType.HasValue || IsManualDatabase(databaseType))
            {
                return null;
            }
            return "Import changes";
        }

        /// <summary>
        /// A null, blank or unknown code becomes a null kind here, so it also gets no caption.
        /// </summary>
        public static string SynchronizeText(string databaseType)
        {
            return SynchronizeText(StringToType(databaseType));
        }
    }
}
