/*
 * Converts a command-level source type, nullable or not, into the shared source type through one
 * static lookup table. The table is built the first time the class is used. The nullable overload
 * rejects a missing value and then forwards to the plain overload. The plain overload looks the
 * value up in the table and either returns the mapped entry or throws NotSupportedException. The
 * only state is that table: both overloads read it, and nothing in this class writes to it after
 * initialisation.
 */
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.Enums.Extensions
{
    /// <summary>
    /// Translates the command-line source type into the shared source type used by the rest of the
    /// import. The lookup runs in one direction only: several command types share one target, so
    /// the shared type cannot be turned back into the command type it came from.
    /// </summary>
    public static class DatabaseTypeEnumExtensions
    {
        /// <summary>
        /// Every command type that should be importable needs an entry here, because any value not
        /// listed makes AsDatabaseType throw NotSupportedException. The mapping goes by entry, not
        /// by matching names. Some targets are reused: AzureSQLDatabase and SqlServer both give
        /// SqlServer, and Redshift and PostgreSQL both give PostgreSql. Other targets have a different
        /// name, such as PowerBi giving PowerBiReportsAndDataset and Tera giving Teradata. The collection
        /// initializer calls Add for each entry, so a repeated key throws ArgumentException while
        /// the static field is initialised. That surfaces as a TypeInitializationException the
        /// first time the class is used, and every conversion fails after that.
        /// </summary>
        private static readonly Dictionary<Data.Commands.Enums.DatabaseType, Shared.Enums.SharedDatabaseTypeEnum.DatabaseType> commandsDatabaseTypeToDatabaseType =
            new Dictionary<Data.Commands.Enums.DatabaseType, Shared.Enums.SharedDatabaseTypeEnum.DatabaseType>
            {
                { Data.Commands.Enums.DatabaseType.Vertica,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Vertica },
                { Data.Commands.Enums.DatabaseType.GoogleBigQuery,           Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery },
                { Data.Commands.Enums.DatabaseType.Db2,                      Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Db2 },
                { Data.Commands.Enums.DatabaseType.MySql,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.MySql },
                { Data.Commands.Enums.DatabaseType.MySQLCore,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.MySql },
                { Data.Commands.Enums.DatabaseType.Neo4j,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Neo4j },
                { Data.Commands.Enums.DatabaseType.Elasticsearch,            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Elasticsearch },
                { Data.Commands.Enums.DatabaseType.AzureSynapsePipelines,    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines },
                { Data.Commands.Enums.DatabaseType.Tera,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Teradata },
                { Data.Commands.Enums.DatabaseType.SqlServer,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SqlServer },
                { Data.Commands.Enums.DatabaseType.AzureSQLDatabase,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SqlServer },
                { Data.Commands.Enums.DatabaseType.Athena,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Athena },
                { Data.Commands.Enums.DatabaseType.Oracle,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Oracle },
                { Data.Commands.Enums.DatabaseType.PostgreSQL,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PostgreSql },
                { Data.Commands.Enums.DatabaseType.Redshift,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PostgreSql },
                { Data.Commands.Enums.DatabaseType.SapHana,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SapHana },
                { Data.Commands.Enums.DatabaseType.MongoDB,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.MongoDB },
                { Data.Commands.Enums.DatabaseType.Sqlite,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SqLite },
                { Data.Commands.Enums.DatabaseType.Access,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Access },
                { Data.Commands.Enums.DatabaseType.DBT,                      Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.DBT },
                { Data.Commands.Enums.DatabaseType.UCatalog,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureUnityCatalog },
                { Data.Commands.Enums.DatabaseType.PowerBi,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset },
                { Data.Commands.Enums.DatabaseType.SapAse,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SapAse },
                { Data.Commands.Enums.DatabaseType.QlikSense,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.QlikSense },
                { Data.Commands.Enums.DatabaseType.Snowflake,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Snowflake },
                { Data.Commands.Enums.DatabaseType.Essbase,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Essbase },
                { Data.Commands.Enums.DatabaseType.Tableau,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Tableau },
                { Data.Commands.Enums.DatabaseType.ITableau,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.ITableau },
                { Data.Commands.Enums.DatabaseType.Salesforce,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Salesforce },
                { Data.Commands.Enums.DatabaseType.SalesforceCommerce,       Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SalesforceCommerce },
                { Data.Commands.Enums.DatabaseType.Informatica,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Informatica },
                { Data.Commands.Enums.DatabaseType.Dataverse,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Dataverse },
                { Data.Commands.Enums.DatabaseType.Powercenter,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PowerCenter },
                { Data.Commands.Enums.DatabaseType.Redash,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Redash },
                { Data.Commands.Enums.DatabaseType.RedashMultiple,           Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.RedashMultiple },
                { Data.Commands.Enums.DatabaseType.NetSuite,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.NetSuite },
                { Data.Commands.Enums.DatabaseType.SapBW,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SapBw },
                { Data.Commands.Enums.DatabaseType.GoogleAnalyticsUniversal, Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.GoogleAnalyticsUniversal },
                { Data.Commands.Enums.DatabaseType.SSRS,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SSRS },
                { Data.Commands.Enums.DatabaseType.ApacheAtlas,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas },
                { Data.Commands.Enums.DatabaseType.Datasphere,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Datasphere },
                { Data.Commands.Enums.DatabaseType.Looker,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Looker },
                { Data.Commands.Enums.DatabaseType.AmazonQuickSight,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight },
                { Data.Commands.Enums.DatabaseType.SapBusinessObjects,       Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects },
                { Data.Commands.Enums.DatabaseType.Coalesce,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Coalesce },
                { Data.Commands.Enums.DatabaseType.AzureDataFactory,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureDataFactory },
                { Data.Commands.Enums.DatabaseType.AzureDevOps,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureDevOps },
                { Data.Commands.Enums.DatabaseType.Cassandra,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Cassandra },
                { Data.Commands.Enums.DatabaseType.CosmosDBSql,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.CosmosDbSql },
                { Data.Commands.Enums.DatabaseType.CosmosDbMongoDB,          Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.CosmosDbMongo },
                { Data.Commands.Enums.DatabaseType.DynamoDB,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.DynamoDB },
                { Data.Commands.Enums.DatabaseType.Databricks,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Databricks },
                { Data.Commands.Enums.DatabaseType.Fivetran,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Fivetran },
                { Data.Commands.Enums.DatabaseType.SsasTabular,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SsasTabular },
                { Data.Commands.Enums.DatabaseType.SsasMultidimensional,     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional },
                { Data.Commands.Enums.DatabaseType.SqlAnywhere,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SqlAnywhere },
                { Data.Commands.Enums.DatabaseType.Hive,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Hive },
                { Data.Commands.Enums.DatabaseType.Impala,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Impala },
                { Data.Commands.Enums.DatabaseType.Presto,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Presto },
                { Data.Commands.Enums.DatabaseType.Trino,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Trino },
                { Data.Commands.Enums.DatabaseType.Dremio,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Dremio },
                { Data.Commands.Enums.DatabaseType.Exasol,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Exasol },
                { Data.Commands.Enums.DatabaseType.Greenplum,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Greenplum },
                { Data.Commands.Enums.DatabaseType.Informix,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Informix },
                { Data.Commands.Enums.DatabaseType.Ingres,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Ingres },
                { Data.Commands.Enums.DatabaseType.Firebird,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Firebird },
                { Data.Commands.Enums.DatabaseType.MariaDB,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.MariaDb },
                { Data.Commands.Enums.DatabaseType.Aurora,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AuroraMySql },
                { Data.Commands.Enums.DatabaseType.AuroraPostgreSQL,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL },
                { Data.Commands.Enums.DatabaseType.AzureSynapseAnalytics,    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureSynapseAnalytics },
                { Data.Commands.Enums.DatabaseType.AzureDataLakeStorage,     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureDataLake },
                { Data.Commands.Enums.DatabaseType.AmazonS3,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AmazonS3 },
                { Data.Commands.Enums.DatabaseType.GoogleCloudStorage,       Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.GoogleCloudStorage },
                { Data.Commands.Enums.DatabaseType.Kafka,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Kafka },
                { Data.Commands.Enums.DatabaseType.AzureBlobStorage,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage },
                { Data.Commands.Enums.DatabaseType.Airflow,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Airflow },
                { Data.Commands.Enums.DatabaseType.SingleStore,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SingleStore },
                { Data.Commands.Enums.DatabaseType.Couchbase,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Couchbase },
                { Data.Commands.Enums.DatabaseType.CockroachDb,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.CockroachDb },
                { Data.Commands.Enums.DatabaseType.Netezza,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Netezza },
                { Data.Commands.Enums.DatabaseType.ClickHouse,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.ClickHouse },
                { Data.Commands.Enums.DatabaseType.Yellowbrick,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Yellowbrick },
                { Data.Commands.Enums.DatabaseType.Progress,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Progress },
                { Data.Commands.Enums.DatabaseType.SSIS,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SSIS },
                { Data.Commands.Enums.DatabaseType.Talend,                   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Talend },
                { Data.Commands.Enums.DatabaseType.Matillion,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Matillion },
                { Data.Commands.Enums.DatabaseType.Airbyte,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Airbyte },
                { Data.Commands.Enums.DatabaseType.MicroStrategy,            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.MicroStrategy },
                { Data.Commands.Enums.DatabaseType.Metabase,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Metabase },
                { Data.Commands.Enums.DatabaseType.Sigma,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Sigma },
                { Data.Commands.Enums.DatabaseType.ThoughtSpot,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.ThoughtSpot },
                { Data.Commands.Enums.DatabaseType.Domo,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Domo },
                { Data.Commands.Enums.DatabaseType.Mode,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Mode },
                { Data.Commands.Enums.DatabaseType.Superset,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Superset },
                { Data.Commands.Enums.DatabaseType.LookerStudio,             Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.LookerStudio },
                { Data.Commands.Enums.DatabaseType.Dagster,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Dagster },
                { Data.Commands.Enums.DatabaseType.Prefect,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Prefect },
                { Data.Commands.Enums.DatabaseType.Interbase,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.InterBase },
                { Data.Commands.Enums.DatabaseType.Vectorwise,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Vectorwise },
                { Data.Commands.Enums.DatabaseType.Kylin,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Kylin },
                { Data.Commands.Enums.DatabaseType.Druid,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Druid },
                { Data.Commands.Enums.DatabaseType.Pinot,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Pinot },
                { Data.Commands.Enums.DatabaseType.Astra,                    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Astra },
                { Data.Commands.Enums.DatabaseType.AzureAsTabular,           Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular },
                { Data.Commands.Enums.DatabaseType.AzureSQLEdge,             Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataEdge },
                { Data.Commands.Enums.DatabaseType.AzureSQLDataWarehouse,    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse },
                { Data.Commands.Enums.DatabaseType.Cloudera,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Cloudera },
                { Data.Commands.Enums.DatabaseType.DBTCore,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.DbtCore },
                { Data.Commands.Enums.DatabaseType.DBTCloud,                 Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.DbtCloud },
                { Data.Commands.Enums.DatabaseType.DocumentDB,               Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.DocumentDB },
                { Data.Commands.Enums.DatabaseType.Hevo,                     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Hevo },
                { Data.Commands.Enums.DatabaseType.HiveMetastoreAzureSQL,    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreAzureSQL },
                { Data.Commands.Enums.DatabaseType.HiveMetastoreMariaDB,     Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMariaDB },
                { Data.Commands.Enums.DatabaseType.HiveMetastoreMySQL,       Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL },
                { Data.Commands.Enums.DatabaseType.HiveMetastorePostgreSQL,  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL },
                { Data.Commands.Enums.DatabaseType.HiveMetastoreSQLServer,   Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreSQLServer },
                { Data.Commands.Enums.DatabaseType.IBMDB2BigQuery,           Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery },
                { Data.Commands.Enums.DatabaseType.InterfaceTables,          Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.InterfaceTables },
                { Data.Commands.Enums.DatabaseType.InterfaceTablesReporting, Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.InterfaceTablesReporting },
                { Data.Commands.Enums.DatabaseType.MsFabricDataWarehouse,    Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse },
                { Data.Commands.Enums.DatabaseType.OpenLineage,              Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.OpenLineage },
                { Data.Commands.Enums.DatabaseType.OracleEBS,                Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.OracleEBS },
                { Data.Commands.Enums.DatabaseType.OraclePeopleSoft,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft },
                { Data.Commands.Enums.DatabaseType.PowerBiDataset,           Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset },
                { Data.Commands.Enums.DatabaseType.PowerBiReportServer,      Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiServer },
                { Data.Commands.Enums.DatabaseType.Purview,                  Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Purview },
                { Data.Commands.Enums.DatabaseType.SharePointLists,          Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SharePointLists },
                { Data.Commands.Enums.DatabaseType.SnowflakeEnterpriseLineage, Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage },
                { Data.Commands.Enums.DatabaseType.TableauReporting,         Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.TableauReporting },
            };

        /// <summary>
        /// Exposes the same Dictionary instance that the lookups read, not a copy. An entry added
        /// or removed through this property changes what AsDatabaseType returns for the rest of the
        /// process.
        /// </summary>
        public static Dictionary<Data.Commands.Enums.DatabaseType, Shared.Enums.SharedDatabaseTypeEnum.DatabaseType> CommandsDatabaseTypeToDatabaseType => commandsDatabaseTypeToDatabaseType;

        /// <summary>
        /// A null input throws NotSupportedException, the same exception as an unmapped value, so a
        /// caller catching it cannot tell "no type given" from "type not supported". Neither case
        /// carries a message.
        /// </summary>
        public static Shared.Enums.SharedDatabaseTypeEnum.DatabaseType AsDatabaseType(this Data.Commands.Enums.DatabaseType? commandsDatabaseType)
        {
            // This check has to come before reading Value, because reading Value on an empty
            // Nullable throws InvalidOperationException. Checking first makes the null case end in
            // NotSupportedException, the same exception the plain overload throws for an unmapped
            // value.
            if(!commandsDatabaseType.HasValue)
                throw new NotSupportedException();

            // Hands off to the non-nullable overload so that both overloads resolve through the
            // one table.
            return commandsDatabaseType.Value.AsDatabaseType();
        }

        /// <summary>
        /// Returns the shared type mapped to the given command type. Any value without an entry
        /// throws NotSupportedException, including an integer cast to the enum that matches no
        /// member.
        /// </summary>
        public static Shared.Enums.SharedDatabaseTypeEnum.DatabaseType AsDatabaseType(this Data.Commands.Enums.DatabaseType commandsDatabaseType)
        {
            // Reads through the public property, so changes made to the dictionary from outside
            // take effect here as well.
            if(CommandsDatabaseTypeToDatabaseType.TryGetValue(commandsDatabaseType, out var result))
            {
                // The value found by TryGetValue is returned unchanged. For example, Data.Commands
                // DatabaseType.Aurora finds its entry and yields AuroraMySql. Redshift finds its
                // own entry and yields PostgreSql, the same result PostgreSQL gets.
                return result;
            }
            // This line is reached only when TryGetValue returns false. In that case result holds
            // the shared enum's default value and is discarded, so an unmapped input never
            // silently turns into that default member.
            throw new NotSupportedException();
        }
    }
}
