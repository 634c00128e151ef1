/*
 * Maps each Purview service type to a new instance of its ICatalogServiceModel. The models come
 * from the Apache Atlas models namespace, so both catalogs use the same service model classes.
 * Each call creates a fresh instance, so callers do not share state between lookups. Each listed
 * enum member has exactly one case. A member without a case, including any added to the enum
 * later, falls through to the default and yields null.
 */
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.App.Helpers.Catalogs.Purview.Enums;

namespace Brivitro.App.Helpers.Catalogs.Purview;

internal static class PurviewServiceTypeModelFactory
{
    /// <summary>
    /// Callers must check for null before using the result, since unlisted service types have no
    /// mapper.
    /// </summary>
    public static ICatalogServiceModel GetModelMapper(PurviewServiceTypeEnum.PurviewServiceType serviceType)
    {
        switch (serviceType)
        {
            // The three Amazon RDS entries are separate service types, one per database engine,
            // each with its own model.
            case PurviewServiceTypeEnum.PurviewServiceType.AmazonRdsDatabaseMySql:
                return new AmazonRdsDatabaseMysqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AmazonRdsDatabasePostgreSql:
                return new AmazonRdsDatabasePostgresqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AmazonRdsDatabaseSql:
                return new AmazonRdsDatabaseSqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AmazonRedshift:
                return new AmazonRedshiftModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AzureBlobStorage:
                return new AzureBlobStorageModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AzureDatabaseForMariaDb:
                return new AzureDatabaseForMariadbModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AzureDatabaseForMySql:
                return new AzureDatabaseForMysqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AzureDatabaseForPostgreSql:
                return new AzureDatabaseForPostgresqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AzureSqlDatabase:
                return new AzureSqlDatabaseModel();
            case PurviewServiceTypeEnum.PurviewServiceType.AzureTableStorage:
                return new AzureTableStorageModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Cassandra:
                return new CassandraModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Dataverse:
                return new DataverseModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Db2:
                return new Db2Model();
            case PurviewServiceTypeEnum.PurviewServiceType.Fabric:
                return new FabricModel();
            case PurviewServiceTypeEnum.PurviewServiceType.GoogleBigquery:
                return new GoogleBigqueryModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Hbase:
                return new HbaseModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Hive:
                return new HiveModel();
            case PurviewServiceTypeEnum.PurviewServiceType.MySql:
                return new MysqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Oracle:
                return new OracleModel();
            case PurviewServiceTypeEnum.PurviewServiceType.PostgreSql:
                return new PostgresqlModel();
            case PurviewServiceTypeEnum.PurviewServiceType.SqlServer:
                return new SqlServerModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Snowflake:
                return new SnowflakeModel();
            case PurviewServiceTypeEnum.PurviewServiceType.TableauServer:
                return new TableauServerModel();
            case PurviewServiceTypeEnum.PurviewServiceType.Teradata:
                return new TeradataModel();
            // Returning null lets callers treat an unsupported service type as having no mapper,
            // without an exception.
            default:
                return null;
        }
    }
}
