/*
 * Maps a source type to a new support object, which the rest of the app then queries for
 * capabilities, images and per-type behaviour. One static method decides in three steps: first
 * whether a type is missing, then the custom-connector flag, then a switch over the known types.
 * Every call builds a fresh instance, so no support state is shared between callers through this
 * class. A type with no case in the switch throws instead of falling back to a default support.
 */
using System;
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport
{
    /// <summary>
    /// Gives the support of a source type. A custom connector gets a support that wraps the
    /// support of the type it behaves like; a connector without a type gets an empty one.
    /// </summary>
    internal static class DatabaseSupportFactory
    {
        /// <summary>
        /// Returns a new support for the given type. Because the null check runs first, a null type
        /// always yields the parameterless custom connector support, even when isCustomConnector is
        /// false. The flag is read only once a type is present.
        /// </summary>
        public static IDatabaseSupport GetDatabaseSupport(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool isCustomConnector = false)
        {
            // With no type there is nothing to wrap, so the parameterless constructor is the only
            // option here.
            if (databaseType == null)
            {
                return new CustomConnectorSupport();
            }

            // Checked before the switch, so a custom connector never receives the native support
            // of its type, even when that type has its own case below. Example: (MySql, true)
            // returns a CustomConnectorSupport built from MySql, not a MySQLCoreSupport.
            if (isCustomConnector)
            {
                return new CustomConnectorSupport(databaseType.Value);
            }

            // Each enum member may appear only once, because the compiler rejects a constant
            // pattern that is already handled. Several members map to classes whose names differ
            // from the member: FileInputTables builds LocalFileSupport, Reporting builds
            // ManualReportingSupport and AzureSqlDataEdge builds AzureSQLEdgeSupport. AzureStorage
            // has no case, and its support class is abstract, so asking for it reaches the discard
            // arm. That arm throws NotSupportedException with the display name of the type. A
            // newly added type must get a case here, or every lookup of it throws the same way.
            return databaseType.Value switch
            {
                SharedDatabaseTypeEnum.DatabaseType.DBT => new DBTSupport(),
                SharedDatabaseTypeEnum.DatabaseType.OpenLineage => new OpenLineageSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Hevo => new HevoSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MySql => new MySQLCoreSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AmazonS3File => new AmazonS3Support(),
                SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines => new AzureSynapsePipelinesSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Coalesce => new CoalesceSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects => new SapBusinessObjectsSupport(),
                SharedDatabaseTypeEnum.DatabaseType.TableauReporting => new TableauReportingSupport(),
                SharedDatabaseTypeEnum.DatabaseType.QlikSense => new QlikSenseSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Redash => new RedashSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage => new SnowflakeEnterpriseLineageSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Fivetran => new FivetranSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Astra => new AstraSupport(),
                SharedDatabaseTypeEnum.DatabaseType.PasteMetadataReporting => new PasteMetadataReportingSupport(),
                SharedDatabaseTypeEnum.DatabaseType.FileInputTables => new LocalFileSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Cloudera => new ClouderaSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage => new AzureBlobStorageSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SharePointLists => new SharePointListsSupport(),
                SharedDatabaseTypeEnum.DatabaseType.DocumentDB => new DocumentDBSupport(),
                SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset => new PowerBiReportsAndDatasetsSupport(),
                SharedDatabaseTypeEnum.DatabaseType.OpenAPI => new OpenAPISupport(),
                SharedDatabaseTypeEnum.DatabaseType.DbtCloud => new DBTCloudSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Databricks => new DatabricksSupport(),
                SharedDatabaseTypeEnum.DatabaseType.PasteMetadata => new PasteMetadataSupport(),
                SharedDatabaseTypeEnum.DatabaseType.PowerBiServer => new PowerBiReportServerSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MsFabric => new MsFabricSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SSRS => new SSRSSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SSIS => new SSISSupport(),
                SharedDatabaseTypeEnum.DatabaseType.FTP_SFTP => new FtpSftpSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AzureDataFactory => new AzureDataFactorySupport(),
                SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse => new MsFabricDataWarehouseSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Purview => new PurviewSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight => new AmazonQuickSightSupport(),
                SharedDatabaseTypeEnum.DatabaseType.OracleEBS => new OracleEBSSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Reporting => new ManualReportingSupport(),
                SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft => new OraclePeopleSoftSupport(),
                SharedDatabaseTypeEnum.DatabaseType.InterfaceTablesReporting => new InterfaceTablesReportingSupport(),
                SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreAzureSQL => new HiveMetastoreAzureSQLSupport(),
                SharedDatabaseTypeEnum.DatabaseType.QlikSenseOnPrem => new QlikSenseOnPremSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MsFabricPowerBi => new MsFabricPowerBiSupport(),
                SharedDatabaseTypeEnum.DatabaseType.CosmosDB => new CosmosDbSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular => new AzureAsTabularSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MsFabricRealTimeAnalytics => new MsFabricRealTimeAnalyticsSupport(),
                SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas => new ApacheAtlasSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataEdge => new AzureSQLEdgeSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MsFabricDataFactory => new MsFabricDataFactorySupport(),
                SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset => new PowerBiDatasetSupport(),
                SharedDatabaseTypeEnum.DatabaseType.DbtCore => new DBTCoreSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SqlServer => new SqlServerSupport(),
                SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse => new AzureSqlDataWarehouseSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Snowflake => new SnowflakeSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Oracle => new OracleSupport(),
                SharedDatabaseTypeEnum.DatabaseType.PostgreSql => new PostgreSqlSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Redshift => new RedshiftSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MariaDb => new MariaDbSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Db2 => new Db2Support(),
                SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery => new IBMDb2BigQuerySupport(),
                SharedDatabaseTypeEnum.DatabaseType.SapAse => new SapAseSupport(),
                SharedDatabaseTypeEnum.DatabaseType.NetSuite => new NetSuiteSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SsasTabular => new SsasTabularSupport(),
                SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional => new SsasMultidimensionalSupport(),
                SharedDatabaseTypeEnum.DatabaseType.MongoDB => new MongoDBSupport(),
                SharedDatabaseTypeEnum.DatabaseType.Cassandra => new CassandraSupport(),
                SharedDatabaseTypeEnum.DatabaseType.CosmosDbSql => new CosmosDbSqlSupport(),
                SharedDatabaseTypeEnum.DatabaseType.InterfaceTables => new InterfaceTablesSupport(),
                SharedDatabaseTypeEnum.DatabaseType.ManualDatabase => new ManualDatabaseSupport(),
                SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreSQLServer => new HiveMetastoreSQLServerSupport(),
                SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL => new HiveMetastoreMySQLSupport(),
                SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMariaDB => new HiveMetastoreMariaDBSupport(),
                SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL => new HiveMetastorePostgreSQLSupport(),
                _ => throw new NotSupportedException($"The source type {SharedDatabaseTypeEnum.TypeToStringForDisplay(databaseType)} is not supported.")
            };
        }
    }
}
