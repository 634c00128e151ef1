/*
 * Converts a QuickSight DataSourceParameters object into the program's connection-detail models.
 * One method builds an S3 cloud-storage description from a manifest bucket; the other builds a
 * host, database and port description for the relational kinds it knows. Each method tests its
 * branches in a fixed order and returns at the first populated one. Null parameters or an
 * unmatched kind give null. QuickSightDataSource calls both methods on the same parameters and
 * keeps each result separately.
 */
using Amazon.QuickSight;
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.AmazonQuickSightConnector.Factories
{
    public static class ConnectionDetailsFactory
    {
        public static ICloudStorageConnectionDetails GetCloudStorageConnectionDetails(DataSourceParameters dataSourceParameters)
        {
            if (dataSourceParameters?.S3Parameters?.ManifestFileLocation?.Bucket != null)
            {
                S3ConnectionDetails connectionDetails = new S3ConnectionDetails();
                // The bucket was already checked for null above, so the boolean from
                // SetFromBucketName alone decides whether the object is returned.
                var result = connectionDetails.SetFromBucketName(dataSourceParameters.S3Parameters?.ManifestFileLocation?.Bucket);
                if (result)
                {
                    return connectionDetails;
                }
            }
            return null;
        }
        /// <summary>
        /// Branches are tested in this order and the first non-null parameter block wins.
        /// type.Value is passed through unchanged as the source kind.
        /// </summary>
        public static ConnectionDetails GetConnectionDetails(DataSourceParameters dataSourceParameters, DataSourceType type)
        {
            if (dataSourceParameters?.RedshiftParameters != null)
            {
                var parameters = dataSourceParameters.RedshiftParameters;
                return new ConnectionDetails(parameters.Host, parameters.Database, parameters.Port.ToString(), type.Value);
            }
            if (dataSourceParameters?.SqlServerParameters != null)
            {
                var parameters = dataSourceParameters.SqlServerParameters;
                return new ConnectionDetails(parameters.Host, parameters.Database, parameters.Port.ToString(), type.Value);
            }
            if (dataSourceParameters?.MySqlParameters != null)
            {
                var parameters = dataSourceParameters.MySqlParameters;
                return new ConnectionDetails(parameters.Host, parameters.Database, parameters.Port.ToString(), type.Value);
            }
            if (dataSourceParameters?.PostgreSqlParameters != null)
            {
                var parameters = dataSourceParameters.PostgreSqlParameters;
                return new ConnectionDetails(parameters.Host, parameters.Database, parameters.Port.ToString(), type.Value);
            }
            // The Snowflake and Oracle branches pass null for the port.
            if (dataSourceParameters?.SnowflakeParameters != null)
            {
                var parameters = dataSourceParameters.SnowflakeParameters;
                return new ConnectionDetails(parameters.Host, parameters.Database, null, type.Value);
            }
            if (dataSourceParameters?.OracleParameters != null)
            {
                var parameters = dataSourceParameters.OracleParameters;
                return new ConnectionDetails(parameters.Host, parameters.Database, null, type.Value);
            }
            // Reached for null parameters and for any source kind not listed above, such as S3.
            return null;
        }
    }
}
