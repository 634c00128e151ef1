/*
 * Lists the connection panel kinds that each source support class returns through its PanelType
 * property, such as AmazonS3 and AmazonQuickSight. Only None has an explicit value; every other
 * member takes the next integer in declaration order. Inserting or reordering members therefore
 * changes the numeric value of every member after that point.
 */
namespace Brivitro.App.DatabasesSupport
{
    public class PanelTypeEnum
    {
        public enum PanelType
        {
            /// <summary>
            /// Zero is default(PanelType), so an unset panel field reads as None.
            /// </summary>
            None = 0,
            Db2,
            MySQL,
            Odbc,
            Oracle,
            PostgreSQL,
            Redshift,
            Snowflake,
            SqlServer,
            Vertica,
            MongoDB,
            Cassandra,
            GoogleBigQuery,
            Elasticsearch,
            Neo4j,
            SsasTabular,
            PowerBiDataset,
            CosmosDBSqlAPI,
            Salesforce,
            HiveMetastoreMySQL,
            HiveMetastoreSQLServer,
            HiveMetastorePostgreSQL,
            SapAse,
            DdlScript,
            Athena,
            Tableau,
            AmazonS3,
            InterfaceTables,
            Dataverse,
            DynamoDB,
            SapHana,
            AzureStorage,
            Astra,
            NetSuite,
            DBTCore,
            SSIS,
            DBT,
            PowerBi,
            DBTCloud,
            AzureDataFactory,
            Redash,
            SSRS,
            AzureSynapsePipelines,
            LocalFile,
            SsasMultidimensional,
            InterfaceTablesReporting,
            FtpSftp,
            PowerBiReportServer,
            MsFabric,
            Databricks,
            PasteMetadata,
            PasteMetadataReporting,
            OracleEBS,
            ApacheAtlas,
            QlikSense,
            /// <summary>
            /// Returned by AmazonQuickSightSupport.PanelType, while AmazonS3Support returns
            /// AmazonS3.
            /// </summary>
            AmazonQuickSight,
            OpenAPI,
            Fivetran,
            SharePoint,
            QlikSenseOnPrem,
            SapBusinessObjects,
            SnowflakeEnterpriseLineage,
            Purview,
            Hevo,
            Cloudera,
            OraclePeopleSoft,
            Coalesce,
            OpenLineage
        }
    }

}
