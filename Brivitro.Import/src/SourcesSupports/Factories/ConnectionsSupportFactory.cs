/*
 * Turns a source's database kind into a new connections handler for the import code. A static
 * dictionary, built once when the class is first used, pairs each nullable DatabaseType value with
 * a parameterless lambda that constructs an IConnectionsSupport implementation.
 * GetConnectionsSupport looks the kind up and invokes that lambda, or throws when the kind has no
 * entry. Many kinds share one handler class, and a trailing group of one-line entries adds further
 * names that reuse classes already mapped above. The lambdas receive nothing, so a returned
 * handler cannot learn from this factory which of several kinds sharing its class was requested.
 */
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.SourcesSupports.Factories
{
    /// <summary>
    /// Every member is static, so an object made through the implicit public constructor offers
    /// nothing; callers go through GetConnectionsSupport instead.
    /// </summary>
    public class ConnectionsSupportFactory
    {


        /// <summary>
        /// Maps each source kind to a factory delegate rather than to a shared instance. Every
        /// lookup therefore builds a new handler, so no state carries between imports that use the
        /// same kind. Several kinds point at the same handler class, so changing one of those
        /// classes changes every kind mapped to it. Keys must be unique. A duplicate in this
        /// initializer makes Add throw during static initialization, and the first use of the class
        /// then fails with a TypeInitializationException. The map is filled once and only read
        /// afterwards, so concurrent lookups never meet a write.
        /// </summary>
        private static readonly Dictionary<SharedDatabaseTypeEnum.DatabaseType?, Func<IConnectionsSupport>> connectionsSupportDictionary =
            new Dictionary<SharedDatabaseTypeEnum.DatabaseType?, Func<IConnectionsSupport>>()
            {
                {
                    SharedDatabaseTypeEnum.DatabaseType.AmazonKeyspaces,
                    () =>
                    {
                        // AmazonKeyspaces is the only key for this class; Cassandra and
                        // CosmosDbCassandraApi, though close in name, are mapped to their own
                        // classes further down.
                        return new AmazonKeyspacesConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight , () =>
                    {
                        // AmazonQuickSight has a single key, and no entry in the trailing alias
                        // group points here, so this value alone yields this handler.
                        return new AmazonQuickSightConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AmazonS3, () =>
                    {
                        // The AmazonS3File alias near the end returns this class as well, so
                        // changes to AmazonS3ConnectionsSupport reach both kinds.
                        return new AmazonS3ConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas, () =>
                    {
                        // ApacheAtlas is the only key for this class. Like every entry, the lambda
                        // takes no arguments, so nothing about the source reaches the new object
                        // through this factory.
                        return new ApacheAtlasConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AwsGlueDataCatalog, () =>
                    {
                        // AwsGlueDataCatalog, its two on-prem variants, Databricks_APACHE_HIVE,
                        // HiveMetaDataEimdlMsSql, its partition variant and HiveMetastoreSqlServer
                        // all resolve to HiveMetastoreSqlServerConnectionsSupport.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AwsGlueDataCatalogOnPremPostgreSql, () =>
                    {
                        // Uses the same SQL Server metastore handler as the entry above, even
                        // though the key names PostgreSql.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AwsGlueDataCatalogOnPremSqlServer, () =>
                    {
                        // Besides the kinds listed above, HiveMetastoreAzureSQL in the alias group
                        // also returns this class, making eight keys in all; none of them is
                        // handed to the handler, so it cannot tell them apart.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureAstra, () =>
                    {
                        // AzureAstra is the only key for AstraConnectionsSupport; its Azure prefix
                        // does not place it in any of the Azure handler groups.
                        return new AstraConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureAthena, () =>
                    {
                        // AzureAthena maps to a class of its own, used by no other key in the
                        // table.
                        return new AthenaConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureInnoDb, () =>
                    {
                        // AzureInnoDb, MariaDb and MySql resolve to MySqlConnectionsSupport.
                        return new MySqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzurePgSql, () =>
                    {
                        // AzurePgSql, Redshift, PostgreSql, PostgreSqlEnterpriseLineage,
                        // Redshift_OdbcPostgreSql and Redshift_OdbcMySql resolve to PostgreSqlConnectionsSupport.
                        return new PostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureSsas, () =>
                    {
                        // AzureSsas, SsasTabular and SsasTabular_OLD share
                        // SsasTabularConnectionsSupport.
                        return new SsasTabularConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureStorage, () =>
                    {
                        // AzureStorage and AzureBlobStorage share one handler.
                        return new AzureStorageConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureDataFactory, () =>
                    {
                        // AzureDataFactory is not grouped with AzureSynapsePipelines, which has a
                        // separate class further down.
                        return new AzureDataFactoryConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage, () =>
                    {
                        // Same class as the AzureStorage key, but each call still builds a new
                        // object, so the two kinds never share an instance.
                        return new AzureStorageConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureSql, () =>
                    {
                        // AzureSql, AzureSqlMi, AzureSqlDatabasePool, both
                        // ImpalaMetastoreSqlServer kinds, MsFabricLakehouse_SqlAnalyticsEndpoint,
                        // PurviewScanning and PurviewScanningSqlServerDatabase all resolve to
                        // SqlServerConnectionsSupport, as does SqlServer itself.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureSqlMi, () =>
                    {
                        // The managed-instance kind takes the plain SQL Server handler; no class
                        // in this table is specific to it.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabasePool, () =>
                    {
                        // With AzureSqlDataWarehouse from the alias group, ten keys return
                        // SqlServerConnectionsSupport, the largest group in the table, so a change
                        // to that class has the widest reach.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines, () =>
                    {
                        // Synapse pipelines get their own handler, separate from AzureDataFactory
                        // and from the SQL Server group.
                        return new AzureSynapsePipelinesConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Cassandra, () =>
                    {
                        // Cassandra is the only key for CassandraConnectionsSupport; neither
                        // AmazonKeyspaces nor CosmosDbCassandraApi comes here.
                        return new CassandraConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Cdp_Hive, () =>
                    {
                        // Cdp_Hive maps to ClouderaConnectionsSupport, not to any Hive metastore
                        // handler; the Cloudera alias near the end returns the same class.
                        return new ClouderaConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Coalesce, () =>
                    {
                        // Coalesce is the only key for this class. A new kind needs one more entry
                        // of this shape: the enum member as key and a lambda returning a new
                        // handler.
                        return new CoalesceConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.CosmosDbCassandraApi, () =>
                    {
                        // Only the Cassandra API kind of Cosmos DB has its own handler. The Mongo,
                        // Gremlin, SQL and Table API kinds below share
                        // CosmosDbSqlConnectionsSupport.
                        return new CosmosDbCassandraApiSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.CosmosDbMongoApi, () =>
                    {
                        // The Mongo API kind goes to the Cosmos SQL handler. DataCosmosMongoDb,
                        // DocumentDb and MongoDb instead use MongoDbConnectionsSupport.
                        return new CosmosDbSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.CosmosDbGremlinApi, () =>
                    {
                        // The Gremlin API kind also gets the Cosmos SQL handler, so whatever that
                        // class does for the SQL API kind also runs for Gremlin sources.
                        return new CosmosDbSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.CosmosDbSqlApi, () =>
                    {
                        // The CosmosDbSql alias in the trailing group returns this class too,
                        // giving it five keys in all.
                        return new CosmosDbSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.CosmosDbTableApi, () =>
                    {
                        // Table API sources go to the same Cosmos SQL handler as the Mongo,
                        // Gremlin and SQL API kinds.
                        return new CosmosDbSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DataCosmosMongoDb, () =>
                    {
                        // Any change to MongoDbConnectionsSupport therefore reaches this
                        // Cosmos-named kind as well as DocumentDB and MongoDB.
                        return new MongoDbConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Databricks_APACHE_HIVE, () =>
                    {
                        // This Databricks kind uses the SQL Server Hive metastore handler, while
                        // Databricks_Unity has its own class below.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Databricks_Unity, () =>
                    {
                        // The handler class name is used as it stands.
                        return new DatarbicksConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Dataverse, () =>
                    {
                        // Order of entries in the initializer has no effect on lookup, so the
                        // Dataverse_Legacy key placed further down behaves the same as if it sat
                        // here.
                        return new DataverseConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DbtCloud, () =>
                    {
                        // DbtCloud and DbtCloud_Legacy share DBTCloudConnectionsSupport; DbtCore
                        // uses a separate class.
                        return new DBTCloudConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DbtCloud_Legacy, () =>
                    {
                        // Legacy dbt Cloud sources get exactly the same handler type as current
                        // ones.
                        return new DBTCloudConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DbtCore, () =>
                    {
                        // DbtCore and the DBT alias near the end both create
                        // DBTCoreConnectionsSupport, not the dbt Cloud handler.
                        return new DBTCoreConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Db2, () =>
                    {
                        // Db2, Db2ISeries and Db2Midrange share one handler.
                        return new Db2ConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Db2ISeries, () =>
                    {
                        // Db2ForIBMiBigQuery in the alias group also returns
                        // Db2ConnectionsSupport, so four keys use this class, not only the three
                        // named above.
                        return new Db2ConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Db2Midrange, () =>
                    {
                        // Midrange sources use the general Db2 class; no key here selects a
                        // midrange-specific handler.
                        return new Db2ConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DdlScript, () =>
                    {
                        // DdlScript has a handler of its own, used by no other key.
                        return new DdlScriptConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DocumentDB, () =>
                    {
                        // DocumentDB resolves to the MongoDB handler, not to any Cosmos DB class.
                        return new MongoDbConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Dataverse_Legacy, () =>
                    {
                        // The legacy Dataverse kind uses the same handler as Dataverse.
                        return new DataverseConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.DynamoDB, () =>
                    {
                        // DynamoDB maps to its own class; none of the other Amazon keys share it.
                        return new DynamoDbConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Elasticsearch, () =>
                    {
                        // Elasticsearch is the only key for this class.
                        return new ElasticsearchConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Fivetran, () =>
                    {
                        // Fivetran has its own handler; Hevo and Coalesce each map to separate
                        // classes.
                        return new FivetranConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.FTP, () =>
                    {
                        // FTP and the FTP_SFTP alias both create FtpSftpConnectionsSupport, so one
                        // class serves both.
                        return new FtpSftpConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery, () =>
                    {
                        // GoogleBigQuery is the only key for this handler; Db2ForIBMiBigQuery
                        // returns Db2ConnectionsSupport instead.
                        return new GoogleBigQueryConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Hevo, () =>
                    {
                        // Hevo is the only key for HevoConnectionsSupport.
                        return new HevoConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.HiveMetaDataEimdlMsSql, () =>
                    {
                        // The EIMDL MsSql kind uses the SQL Server Hive metastore handler.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.HiveMetaDataEimdlMsSqlPartition, () =>
                    {
                        // The partition variant gets the same handler type as the plain EIMDL
                        // MsSql kind, and since the factory passes no key, nothing here tells the
                        // two apart once the object exists.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.HiveMetaDataEimemrMySql, () =>
                    {
                        // Both EIMEMR MySql kinds, plain and partition, share
                        // HiveMetastoreMySqlConnectionsSupport.
                        return new HiveMetastoreMySqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.HiveMetaDataEimemrMySqlPartition, () =>
                    {
                        // HiveMetastoreMySQL and HiveMetastoreMariaDB in the alias group also
                        // return this class, so four keys share it.
                        return new HiveMetastoreMySqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.HiveMetaDataEimemrPgSql, () =>
                    {
                        // The EIMEMR PgSql kind has a single entry with no partition variant,
                        // unlike its MsSql and MySql counterparts.
                        return new HiveMetastorePostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreSQLServer, () =>
                    {
                        // HiveMetastoreSQLServer and the HiveMetastoreAzureSQL alias both land on
                        // this class.
                        return new HiveMetastoreSqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.ImpalaMetastoreSqlServer, () =>
                    {
                        // Impala metastore kinds go to the plain SQL Server handler, not to the
                        // HiveMetastoreSqlServerConnectionsSupport used by the Hive metastore
                        // kinds.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.ImpalaMetastoreSqlServerDatabasePool, () =>
                    {
                        // The database-pool variant of the Impala metastore kind uses the same SQL
                        // Server handler as the plain one.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.LocalFile, () =>
                    {
                        // LocalFile and the FileInputTables alias both create
                        // LocalFileConnectionsSupport.
                        return new LocalFileConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.ManualDatabase, () =>
                    {
                        // ManualDatabase and ManualDatabase_Legacy share one handler.
                        return new ManualDatabaseConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.ManualDatabase_Legacy, () =>
                    {
                        // The legacy manual kind builds the same class; because no key is passed
                        // to the handler, it cannot tell which of the two kinds was requested.
                        return new ManualDatabaseConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MariaDb, () =>
                    {
                        // MariaDb is handled as MySQL here, while HiveMetastoreMariaDB goes to the
                        // Hive metastore MySQL handler.
                        return new MySqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MongoDB, () =>
                    {
                        // MongoDB is the third key for MongoDbConnectionsSupport.
                        return new MongoDbConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MsFabricLakehouse, () =>
                    {
                        // MsFabricLakehouse, MsFabric_SemanticModel and MsFabric_Warehouse share
                        // MsFabricConnectionsSupport. The Fabric report kind uses the Power BI
                        // handler instead.
                        return new MsFabricConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MsFabricLakehouse_SqlAnalyticsEndpoint, () =>
                    {
                        // The SQL analytics endpoint of a Fabric lakehouse uses the SQL Server
                        // handler, while MsFabricLakehouse itself uses MsFabricConnectionsSupport.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MsFabric_Report, () =>
                    {
                        // MsFabric_Report and PowerBi share
                        // PowerBiReportsAndDatasetsConnectionsSupport. PowerBiReportServer has its
                        // own handler.
                        return new PowerBiReportsAndDatasetsConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MsFabric_SemanticModel, () =>
                    {
                        // Fabric semantic models go to MsFabricConnectionsSupport, not to the
                        // Power BI handler that MsFabric_Report and MsFabricPowerBi use.
                        return new MsFabricConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MsFabric_Warehouse, () =>
                    {
                        // Fabric warehouses use the Fabric handler rather than the SQL Server one
                        // chosen for the lakehouse SQL endpoint.
                        return new MsFabricConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MySqlEnterpriseLineage, () =>
                    {
                        // MySqlEnterpriseLineage uses MySqlCoreConnectionsSupport, not the
                        // MySqlConnectionsSupport used by MySql.
                        return new MySqlCoreConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.MySql, () =>
                    {
                        // MySql is one of three keys for MySqlConnectionsSupport, together with
                        // AzureInnoDb and MariaDb.
                        return new MySqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Redshift, () =>
                    {
                        // No class in this table is specific to Redshift; it shares the PostgreSQL
                        // handler.
                        return new PostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Neo4j, () =>
                    {
                        // Neo4j has a handler of its own.
                        return new Neo4jConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.NetSuite, () =>
                    {
                        // NetSuite is the only key for this class.
                        return new NetSuiteConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Odbc, () =>
                    {
                        // Odbc returns the generic ODBC handler; neither Redshift_OdbcPostgreSql
                        // nor Redshift_OdbcMySql comes here.
                        return new OdbcConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.OpenAPI, () =>
                    {
                        // OpenAPI is the only key for OpenApiConnectionsSupport.
                        return new OpenApiConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Oracle, () =>
                    {
                        // Oracle and both OracleEnterpriseLineage kinds share
                        // OracleConnectionsSupport.
                        return new OracleConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.OracleEnterpriseLineage, () =>
                    {
                        // Oracle's lineage kinds keep the plain Oracle class, unlike the MySQL and
                        // Snowflake lineage kinds, which get classes of their own.
                        return new OracleConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.OracleEnterpriseLineageWithAutonomousDatabase, () =>
                    {
                        // Any handling specific to the autonomous-database variant cannot come
                        // from this factory, which gives the handler no kind.
                        return new OracleConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.PurviewScanning, () =>
                    {
                        // PurviewScanning goes to the SQL Server handler, while the Purview key
                        // further down has PurviewConnectionsSupport.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.PurviewScanningSqlServerDatabase, () =>
                    {
                        // The SQL Server database variant of Purview scanning also resolves to
                        // SqlServerConnectionsSupport.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.PostgreSql, () =>
                    {
                        // Plain PostgreSql, one of six keys sharing PostgreSqlConnectionsSupport.
                        return new PostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.PostgreSqlEnterpriseLineage, () =>
                    {
                        // The PostgreSQL lineage kind keeps the plain PostgreSQL handler, whereas
                        // MySqlEnterpriseLineage gets a different class from MySql.
                        return new PostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Redshift_OdbcPostgreSql, () =>
                    {
                        // This ODBC kind goes to PostgreSqlConnectionsSupport, not to
                        // OdbcConnectionsSupport.
                        return new PostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SsasTabular, () =>
                    {
                        // SsasTabular is one of four keys for this class, counting AzureAsTabular
                        // in the alias group.
                        return new SsasTabularConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.PowerBi, () =>
                    {
                        // PowerBi shares its handler with MsFabric_Report and three aliases:
                        // PowerBiReportsAndDataset, PowerBiDataset and MsFabricPowerBi.
                        return new PowerBiReportsAndDatasetsConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.PowerBiReportServer, () =>
                    {
                        // PowerBiReportServer and the PowerBiServer alias both build this class.
                        return new PowerBiReportServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Purview, () =>
                    {
                        // Purview is the only key for PurviewConnectionsSupport.
                        return new PurviewConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.QlikSense, () =>
                    {
                        // The QlikSense key maps to its own class.
                        return new QlikSenseConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.QlikSenseOnPrem, () =>
                    {
                        // The on-prem Qlik Sense kind has its own handler, separate from
                        // QlikSense.
                        return new QlikSenseOnPremConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Redash, () =>
                    {
                        // Redash has a handler of its own.
                        return new RedashConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Redshift_OdbcMySql, () =>
                    {
                        return new PostgreSqlConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Salesforce, () =>
                    {
                        // Salesforce is the only key for this class.
                        return new SalesforceConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SapAse, () =>
                    {
                        // SapAse has its own handler.
                        return new SapAseConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects, () =>
                    {
                        // SapBusinessObjects has its own handler.
                        return new SapBusinessObjectsConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SapHanaReporting, () =>
                    {
                        // SapHanaReporting maps to SapHanaConnectionsSupport; no other SAP key
                        // shares it.
                        return new SapHanaConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Sharepoint, () =>
                    {
                        // Sharepoint and the SharePointLists alias are distinct keys, both of
                        // which create SharepointListsConnectionsSupport.
                        return new SharepointListsConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Snowflake_OLD, () =>
                    {
                        // Snowflake_OLD and SnowflakeEnterpriseLineage map to different handler
                        // classes.
                        return new SnowflakeConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage, () =>
                    {
                        // SnowflakeEnterpriseLineage is the only key for this class; the Snowflake
                        // alias near the end goes with Snowflake_OLD.
                        return new SnowflakeEnterpriseLineageConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SqlServer, () =>
                    {
                        // Changes to SqlServerConnectionsSupport reach ten kinds, including the
                        // Purview scanning, Impala metastore and Fabric SQL endpoint ones, not
                        // only this key.
                        return new SqlServerConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional, () =>
                    {
                        // SsasMultidimensional has its own handler, separate from the tabular
                        // group.
                        return new SsasMultidimensionalConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SsasTabular_OLD, () =>
                    {
                        // The old tabular kind keeps the current tabular handler.
                        return new SsasTabularConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SSIS, () =>
                    {
                        // SSIS is the only key for SsisConnectionsSupport.
                        return new SsisConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.SSRS, () =>
                    {
                        // SSRS has its own class, separate from PowerBiReportServer.
                        return new SsrsConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Tableau, () =>
                    {
                        // Tableau and TableauNoSqlScript share TableauConnectionsSupport.
                        return new TableauConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.TableauNoSqlScript, () =>
                    {
                        // TableauReporting in the alias group also returns this class, giving
                        // three Tableau keys.
                        return new TableauConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.Vertica, () =>
                    {
                        // Vertica is the only key for this handler.
                        return new VerticaConnectionsSupport();
                    }
                },
                {
                    SharedDatabaseTypeEnum.DatabaseType.OpenLineage, () =>
                    {
                        // The block-bodied lambdas above and the expression lambdas below behave
                        // the same: each returns a new handler per call.
                        return new OpenLineageConnectionsSupport();
                    }
                },
                // The desktop program's documentations carry these names of sources keyed above
                // under another name.
                { SharedDatabaseTypeEnum.DatabaseType.DBT, () => new DBTCoreConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.Cloudera, () => new ClouderaConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.TableauReporting, () => new TableauConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset, () => new PowerBiReportsAndDatasetsConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset, () => new PowerBiReportsAndDatasetsConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.MsFabricPowerBi, () => new PowerBiReportsAndDatasetsConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.PowerBiServer, () => new PowerBiReportServerConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular, () => new SsasTabularConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.SharePointLists, () => new SharepointListsConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.FileInputTables, () => new LocalFileConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.AmazonS3File, () => new AmazonS3ConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.FTP_SFTP, () => new FtpSftpConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.Snowflake, () => new SnowflakeConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse, () => new SqlServerConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.CosmosDbSql, () => new CosmosDbSqlConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery, () => new Db2ConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL, () => new HiveMetastorePostgreSqlConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL, () => new HiveMetastoreMySqlConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMariaDB, () => new HiveMetastoreMySqlConnectionsSupport() },
                { SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreAzureSQL, () => new HiveMetastoreSqlServerConnectionsSupport() }
            };

        /// <summary>
        /// Returns a fresh IConnectionsSupport for the given kind. Any value that has no entry,
        /// including numeric values cast to the enum that name no member, throws ArgumentException.
        /// Adding a member to DatabaseType without adding an entry here makes that kind fail at
        /// this point.
        /// </summary>
        public static IConnectionsSupport GetConnectionsSupport(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            // A null databaseType never reaches the ArgumentException below. Dictionary rejects
            // null keys, so TryGetValue throws ArgumentNullException when the nullable argument
            // has no value. Callers that can pass null get that exception type, not the "No
            // connections support" message.
            if (connectionsSupportDictionary.TryGetValue(databaseType, out Func<IConnectionsSupport> val))
            {
                // The delegate is invoked on every call, so two calls with the same kind return
                // two separate objects.
                return val.Invoke();
            }
            else
            {
                // The interpolated enum shows its member name, or its raw number when the value
                // matches no member. That keeps unknown kinds distinguishable in logs.
                throw new ArgumentException($"No connections support for {databaseType}");
            }
        }
    }
}
