/*
 * Turns a pipeline linked-service definition into an IAzureConnectionDetails value, with one
 * overload for the Synapse artifacts model and one for the Data Factory management model. Both
 * overloads pattern-match on the concrete linked-service type and send each supported kind to a
 * shared set of builders: ConnectionStringParser extractors for connection-string sources,
 * AzureDatabaseConnectionDetails built from separate server and database fields,
 * AzureBlobStorageConnectionDetails for blob and BlobFS storage, and ApiConnectionDetails for REST
 * services. Each connection string, server or database value is passed through
 * ExpressionsHelper.GetPropertyValueFromDatasetProperties before it is used. The class keeps no
 * state, so the overloads can be called in any order.
 */
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails;
using Parsers.Domain;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse {
    /// <summary>
    /// The two overloads differ in two ways. One is the SDK model namespace they accept. The other
    /// is what an unmatched type yields: null from the Synapse overload, and an
    /// AzureDatabaseConnectionDetails from the Data Factory overload.
    /// </summary>
    public static class AzureConnectionDetailsFactory {

        /// <summary>
        /// Maps a Synapse linked service to connection details. The SQL Server family (SQL Server,
        /// Amazon RDS for SQL Server, Azure SQL DW, Azure SQL Database and Azure SQL MI) also hands
        /// AdditionalProperties to ExtractSqlServerConnectionDetails. MySQL, MariaDB and their
        /// Azure variants share ExtractMySqlConnectionDetails, and PostgreSQL and Azure PostgreSQL
        /// share ExtractPostgreSqlConnectionDetails. The method returns null for any type not
        /// listed and for a null argument, because a type pattern never matches null and only the
        /// discard arm does, so callers must handle a null result.
        /// </summary>
        public static IAzureConnectionDetails GetAzureConnectionDetails( LinkedService linkedService ) {

            // Arms are tried from top to bottom and the first matching type wins, so an arm for a
            // derived type must sit above any arm for its base type. Redshift is the only arm that
            // passes a language, SqlLanguage.PostgreSql. MongoDb and Db2 build details from their
            // Server and database fields with no language, while MongoDB Atlas and MongoDB v2
            // parse a connection string. For example, a MariaDBLinkedService whose connection
            // string is s yields
            // ExtractMySqlConnectionDetails(GetPropertyValueFromDatasetProperties(s)).
            return linkedService switch
            {
                SqlServerLinkedService sqlServerLinkedService => ConnectionStringParser
                    .ExtractSqlServerConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( sqlServerLinkedService.ConnectionString ), sqlServerLinkedService.AdditionalProperties ),
                AmazonRdsForSqlServerLinkedService amazonRdsForSqlServerLinkedService => ConnectionStringParser
                    .ExtractSqlServerConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( amazonRdsForSqlServerLinkedService.ConnectionString ), amazonRdsForSqlServerLinkedService.AdditionalProperties ),
                AmazonRedshiftLinkedService amazonRedshiftLinkedService => new AzureDatabaseConnectionDetails(
                    ExpressionsHelper.GetPropertyValueFromDatasetProperties( amazonRedshiftLinkedService.Server ),
                    ExpressionsHelper.GetPropertyValueFromDatasetProperties( amazonRedshiftLinkedService.Database ),
                    SqlLanguage.PostgreSql ),
                AzureMySqlLinkedService azureMySqlLinkedService => ConnectionStringParser
                    .ExtractMySqlConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( azureMySqlLinkedService.ConnectionString ) ),
                AzureMariaDBLinkedService azureMariaDbLinkedService => ConnectionStringParser
                    .ExtractMySqlConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( azureMariaDbLinkedService.ConnectionString ) ),
                MariaDBLinkedService mariaDbLinkedService => ConnectionStringParser
                    .ExtractMySqlConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( mariaDbLinkedService.ConnectionString ) ),
                AzurePostgreSqlLinkedService azurePostgreSqlLinkedService => ConnectionStringParser
                    .ExtractPostgreSqlConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( azurePostgreSqlLinkedService.ConnectionString ) ),
                AzureSqlDWLinkedService azureSqlDwLinkedService => ConnectionStringParser
                    .ExtractSqlServerConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( azureSqlDwLinkedService.ConnectionString ) ,
                        azureSqlDwLinkedService.AdditionalProperties ),
                AzureSqlDatabaseLinkedService azureSqlDatabaseLinkedService => ConnectionStringParser
                    .ExtractSqlServerConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( azureSqlDatabaseLinkedService.ConnectionString ),
                        azureSqlDatabaseLinkedService.AdditionalProperties ),
                AzureSqlMILinkedService azureSqlMiLinkedService => ConnectionStringParser
                    .ExtractSqlServerConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( azureSqlMiLinkedService.ConnectionString ),
                        azureSqlMiLinkedService.AdditionalProperties ),
                MongoDbLinkedService mongoDbLinkedService => new AzureDatabaseConnectionDetails(
                    ExpressionsHelper.GetPropertyValueFromDatasetProperties( mongoDbLinkedService.Server ),
                    ExpressionsHelper.GetPropertyValueFromDatasetProperties( mongoDbLinkedService.DatabaseName ) ),
                MongoDbAtlasLinkedService mongoDbAtlasLinkedService => ConnectionStringParser
                    .ExtractMongoDbConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( mongoDbAtlasLinkedService.ConnectionString ) ),
                MongoDbV2LinkedService mongoDbV2LinkedService => ConnectionStringParser
                    .ExtractMongoDbConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( mongoDbV2LinkedService.ConnectionString ) ),
                MySqlLinkedService mySqlLinkedService => ConnectionStringParser
                    .ExtractMySqlConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( mySqlLinkedService.ConnectionString ) ),
                SnowflakeLinkedService snowflakeLinkedService => ConnectionStringParser
                    .ExtractSnowflakeConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( snowflakeLinkedService.ConnectionString ) ),
                PostgreSqlLinkedService postgreSqlLinkedService => ConnectionStringParser
                    .ExtractPostgreSqlConnectionDetails( ExpressionsHelper
                        .GetPropertyValueFromDatasetProperties( postgreSqlLinkedService.ConnectionString ) ),
                Db2LinkedService db2LinkedService => new AzureDatabaseConnectionDetails(
                    ExpressionsHelper.GetPropertyValueFromDatasetProperties( db2LinkedService.Server ),
                    ExpressionsHelper.GetPropertyValueFromDatasetProperties( db2LinkedService.Database ) ),
                AzureBlobStorageLinkedService azureBlobStorageLinkedService =>
                    new AzureBlobStorageConnectionDetails( azureBlobStorageLinkedService ),
                AzureBlobFSLinkedService azureBlobFSLinkedService =>
                    new AzureBlobStorageConnectionDetails( azureBlobFSLinkedService ),
                RestServiceLinkedService restServiceLinkedService =>
                    new ApiConnectionDetails( restServiceLinkedService ),
                _ => null
            };
        }

        /// <summary>
        /// Applies the same mapping to the Data Factory management SDK model, with the same arms in
        /// the same order, so a new linked-service type has to be added to both overloads to behave
        /// the same in each. The SQL Server, Azure SQL DW, Azure SQL Database and Azure SQL MI arms
        /// read AdditionalProperties from linkedService rather than from the cast variable, but
        /// both refer to the same object. Unlike the Synapse overload, an unmatched type gives a
        /// new AzureDatabaseConnectionDetails built from the service's AdditionalProperties instead
        /// of null.
        /// </summary>
        public static IAzureConnectionDetails GetAzureConnectionDetails(
            Microsoft.Azure.Management.DataFactory.Models.LinkedService linkedService ) {
            // A null argument matches no type pattern, so it reaches the fallback arm, which reads
            // linkedService.AdditionalProperties and throws NullReferenceException; callers must
            // pass a non-null service. Every other unlisted linked-service type becomes database
            // details, so code consuming this overload's result cannot spot an unsupported source
            // by checking for null.
            return linkedService switch
            {
                Microsoft.Azure.Management.DataFactory.Models.SqlServerLinkedService sqlServerLinkedService =>
                    ConnectionStringParser
                        .ExtractSqlServerConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties(
                                sqlServerLinkedService.ConnectionString ), linkedService.AdditionalProperties ),
                Microsoft.Azure.Management.DataFactory.Models.AmazonRdsForSqlServerLinkedService
                    amazonRdsForSqlServerLinkedService => ConnectionStringParser
                        .ExtractSqlServerConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( amazonRdsForSqlServerLinkedService
                                .ConnectionString ),
                            amazonRdsForSqlServerLinkedService.AdditionalProperties ),
                Microsoft.Azure.Management.DataFactory.Models.AmazonRedshiftLinkedService amazonRedshiftLinkedService =>
                    new AzureDatabaseConnectionDetails(
                        ExpressionsHelper.GetPropertyValueFromDatasetProperties(
                            amazonRedshiftLinkedService.Server ),
                        ExpressionsHelper.GetPropertyValueFromDatasetProperties(
                            amazonRedshiftLinkedService.Database ),
                        SqlLanguage.PostgreSql ),
                Microsoft.Azure.Management.DataFactory.Models.AzureMySqlLinkedService azureMySqlLinkedService =>
                    ConnectionStringParser
                        .ExtractMySqlConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( azureMySqlLinkedService
                                .ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.AzureMariaDBLinkedService azureMariaDbLinkedService =>
                    ConnectionStringParser
                        .ExtractMySqlConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( azureMariaDbLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.MariaDBLinkedService mariaDbLinkedService =>
                    ConnectionStringParser
                        .ExtractMySqlConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( mariaDbLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.AzurePostgreSqlLinkedService
                    azurePostgreSqlLinkedService =>
                    ConnectionStringParser
                        .ExtractPostgreSqlConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties(
                                azurePostgreSqlLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.AzureSqlDWLinkedService azureSqlDwLinkedService =>
                    ConnectionStringParser
                        .ExtractSqlServerConnectionDetails( ExpressionsHelper
                                .GetPropertyValueFromDatasetProperties( azureSqlDwLinkedService.ConnectionString ),
                            linkedService.AdditionalProperties ),
                Microsoft.Azure.Management.DataFactory.Models.AzureSqlDatabaseLinkedService
                    azureSqlDatabaseLinkedService => ConnectionStringParser
                        .ExtractSqlServerConnectionDetails( ExpressionsHelper
                                .GetPropertyValueFromDatasetProperties( azureSqlDatabaseLinkedService
                                    .ConnectionString ),
                            linkedService.AdditionalProperties ),
                Microsoft.Azure.Management.DataFactory.Models.AzureSqlMILinkedService azureSqlMiLinkedService =>
                    ConnectionStringParser
                        .ExtractSqlServerConnectionDetails( ExpressionsHelper
                                .GetPropertyValueFromDatasetProperties( azureSqlMiLinkedService.ConnectionString ),
                            linkedService.AdditionalProperties ),
                Microsoft.Azure.Management.DataFactory.Models.MongoDbLinkedService mongoDbLinkedService =>
                    new AzureDatabaseConnectionDetails(
                        ExpressionsHelper.GetPropertyValueFromDatasetProperties(
                            mongoDbLinkedService.Server ),
                        ExpressionsHelper.GetPropertyValueFromDatasetProperties( mongoDbLinkedService
                            .DatabaseName ) ),
                Microsoft.Azure.Management.DataFactory.Models.MongoDbAtlasLinkedService mongoDbAtlasLinkedService =>
                    ConnectionStringParser
                        .ExtractMongoDbConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( mongoDbAtlasLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.MongoDbV2LinkedService mongoDbV2LinkedService =>
                    ConnectionStringParser
                        .ExtractMongoDbConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( mongoDbV2LinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.MySqlLinkedService mySqlLinkedService =>
                    ConnectionStringParser
                        .ExtractMySqlConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( mySqlLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.SnowflakeLinkedService snowflakeLinkedService =>
                    ConnectionStringParser
                        .ExtractSnowflakeConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( snowflakeLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.PostgreSqlLinkedService postgreSqlLinkedService =>
                    ConnectionStringParser
                        .ExtractPostgreSqlConnectionDetails( ExpressionsHelper
                            .GetPropertyValueFromDatasetProperties( postgreSqlLinkedService.ConnectionString ) ),
                Microsoft.Azure.Management.DataFactory.Models.Db2LinkedService db2LinkedService =>
                    new AzureDatabaseConnectionDetails(
                        ExpressionsHelper.GetPropertyValueFromDatasetProperties( db2LinkedService.Server ),
                        ExpressionsHelper.GetPropertyValueFromDatasetProperties( db2LinkedService.Database ) ),
                Microsoft.Azure.Management.DataFactory.Models.AzureBlobStorageLinkedService
                    azureBlobStorageLinkedService =>
                    new AzureBlobStorageConnectionDetails( azureBlobStorageLinkedService ),
                Microsoft.Azure.Management.DataFactory.Models.AzureBlobFSLinkedService azureBlobFSLinkedService =>
                    new AzureBlobStorageConnectionDetails( azureBlobFSLinkedService ),
                Microsoft.Azure.Management.DataFactory.Models.RestServiceLinkedService restServiceLinkedService =>
                    new ApiConnectionDetails( restServiceLinkedService ),
                _ => new AzureDatabaseConnectionDetails( linkedService.AdditionalProperties )
            };
        }
    }
}
