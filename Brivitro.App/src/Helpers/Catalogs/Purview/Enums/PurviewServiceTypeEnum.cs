/*
 * Converts between service-type names and a fixed enum, and uses that enum to fetch a catalog
 * model. StringToType parses names case-insensitively and returns null for anything unrecognized.
 * Every string-taking method delegates to it, so unknown or null names move on as a null type.
 * GetModelByServiceType and GetMainObjectType both ask PurviewServiceTypeModelFactory for a
 * mapper. The first returns the mapper's model minus the entry named by its main object type code,
 * giving each remaining entry a Classification attribute; the second returns that code itself.
 */
using Brivitro.Import.Models.Catalogs;
using System.Linq;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.App.Helpers.Catalogs.Purview.Enums
{
    /// <summary>
    /// All members are static and the class keeps no state, so the methods can be called in any
    /// order.
    /// </summary>
    public class PurviewServiceTypeEnum
    {
        /// <summary>
        /// Each member pairs with one lowercase name in StringToType and TypeToString. A new member
        /// needs a case in both switches, or it parses and prints as null. It also needs a case in
        /// IsServiceTypeMappedByDefault to count as mapped.
        /// </summary>
        public enum PurviewServiceType
        {
            AmazonRdsDatabaseMySql,
            AmazonRdsDatabasePostgreSql,
            AmazonRdsDatabaseSql,
            AmazonRedshift,
            AzureBlobStorage,
            AzureDatabaseForMariaDb,
            AzureDatabaseForMySql,
            AzureDatabaseForPostgreSql,
            AzureSqlDatabase,
            AzureTableStorage,
            Cassandra,
            Dataverse,
            Db2,
            Fabric,
            GoogleBigquery,
            Hbase,
            Hive,
            MySql,
            Oracle,
            PostgreSql,
            SqlServer,
            Snowflake,
            TableauServer,
            Teradata
        }

        /// <summary>
        /// Lowercases the input first, so "Azure SQL Database" and "azure sql database" both give
        /// AzureSqlDatabase. The null-conditional sends a null name to the default branch, which
        /// returns null; any unlisted text does the same, including text with extra spaces.
        /// </summary>
        public static PurviewServiceType? StringToType(string serviceTypeName)
        {
            switch (serviceTypeName?.ToLower())
            {
                case "amazon rds database (mysql)":
                    return PurviewServiceType.AmazonRdsDatabaseMySql;
                case "amazon rds database (postgresql)":
                    return PurviewServiceType.AmazonRdsDatabasePostgreSql;
                case "amazon rds database (sql)":
                    return PurviewServiceType.AmazonRdsDatabaseSql;
                case "amazon redshift":
                    return PurviewServiceType.AmazonRedshift;
                case "azure blob storage":
                    return PurviewServiceType.AzureBlobStorage;
                case "azure database for mariadb":
                    return PurviewServiceType.AzureDatabaseForMariaDb;
                case "azure database for mysql":
                    return PurviewServiceType.AzureDatabaseForMySql;
                case "azure database for postgresql":
                    return PurviewServiceType.AzureDatabaseForPostgreSql;
                case "azure sql database":
                    return PurviewServiceType.AzureSqlDatabase;
                // The accepted text ends in "model", so plain "azure table storage" is not
                // recognized and returns null.
                case "azure table storage model":
                    return PurviewServiceType.AzureTableStorage;
                case "cassandra":
                    return PurviewServiceType.Cassandra;
                case "dataverse":
                    return PurviewServiceType.Dataverse;
                case "db2":
                    return PurviewServiceType.Db2;
                case "fabric":
                    return PurviewServiceType.Fabric;
                case "google bigquery":
                    return PurviewServiceType.GoogleBigquery;
                case "hbase":
                    return PurviewServiceType.Hbase;
                case "hive":
                    return PurviewServiceType.Hive;
                case "mysql":
                    return PurviewServiceType.MySql;
                case "oracle":
                    return PurviewServiceType.Oracle;
                case "postgresql":
                    return PurviewServiceType.PostgreSql;
                case "sql server":
                    return PurviewServiceType.SqlServer;
                case "snowflake":
                    return PurviewServiceType.Snowflake;
                case "tableau server":
                    return PurviewServiceType.TableauServer;
                case "teradata":
                    return PurviewServiceType.Teradata;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Inverse of StringToType: each member returns the exact text StringToType matches, so
        /// TypeToString(StringToType(s)) gives s lowercased for any recognized s. The default
        /// branch returns null only for values outside the declared members, such as an integer
        /// cast to the enum.
        /// </summary>
        public static string TypeToString(PurviewServiceType serviceType)
        {
            switch (serviceType)
            {
                case PurviewServiceType.AmazonRdsDatabaseMySql:
                    return "amazon rds database (mysql)";
                case PurviewServiceType.AmazonRdsDatabasePostgreSql:
                    return "amazon rds database (postgresql)";
                case PurviewServiceType.AmazonRdsDatabaseSql:
                    return "amazon rds database (sql)";
                case PurviewServiceType.AmazonRedshift:
                    return "amazon redshift";
                case PurviewServiceType.AzureBlobStorage:
                    return "azure blob storage";
                case PurviewServiceType.AzureDatabaseForMariaDb:
                    return "azure database for mariadb";
                case PurviewServiceType.AzureDatabaseForMySql:
                    return "azure database for mysql";
                case PurviewServiceType.AzureDatabaseForPostgreSql:
                    return "azure database for postgresql";
                case PurviewServiceType.AzureSqlDatabase:
                    return "azure sql database";
                case PurviewServiceType.AzureTableStorage:
                    return "azure table storage model";
                case PurviewServiceType.Cassandra:
                    return "cassandra";
                case PurviewServiceType.Dataverse:
                    return "dataverse";
                case PurviewServiceType.Db2:
                    return "db2";
                case PurviewServiceType.Fabric:
                    return "fabric";
                case PurviewServiceType.GoogleBigquery:
                    return "google bigquery";
                case PurviewServiceType.Hbase:
                    return "hbase";
                case PurviewServiceType.Hive:
                    return "hive";
                case PurviewServiceType.MySql:
                    return "mysql";
                case PurviewServiceType.Oracle:
                    return "oracle";
                case PurviewServiceType.PostgreSql:
                    return "postgresql";
                case PurviewServiceType.SqlServer:
                    return "sql server";
                case PurviewServiceType.Snowflake:
                    return "snowflake";
                case PurviewServiceType.TableauServer:
                    return "tableau server";
                case PurviewServiceType.Teradata:
                    return "teradata";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Every declared member is listed, so this is true for any defined service type and false
        /// only for null or an undeclared cast value.
        /// </summary>
        public static bool IsServiceTypeMappedByDefault(PurviewServiceType? serviceType)
        {
            switch (serviceType)
            {
                case PurviewServiceType.AmazonRdsDatabaseMySql:
                case PurviewServiceType.AmazonRdsDatabasePostgreSql:
                case PurviewServiceType.AmazonRdsDatabaseSql:
                case PurviewServiceType.AmazonRedshift:
                case PurviewServiceType.AzureBlobStorage:
                case PurviewServiceType.AzureDatabaseForMariaDb:
                case PurviewServiceType.AzureDatabaseForMySql:
                case PurviewServiceType.AzureDatabaseForPostgreSql:
                case PurviewServiceType.AzureSqlDatabase:
                case PurviewServiceType.AzureTableStorage:
                case PurviewServiceType.Cassandra:
                case PurviewServiceType.Dataverse:
                case PurviewServiceType.Db2:
                case PurviewServiceType.Fabric:
                case PurviewServiceType.GoogleBigquery:
                case PurviewServiceType.Hbase:
                case PurviewServiceType.Hive:
                case PurviewServiceType.MySql:
                case PurviewServiceType.Oracle:
                case PurviewServiceType.PostgreSql:
                case PurviewServiceType.SqlServer:
                case PurviewServiceType.Snowflake:
                case PurviewServiceType.TableauServer:
                case PurviewServiceType.Teradata:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Since parsing returns null for unknown names, this is true exactly when StringToType
        /// recognizes the name; "Oracle" gives true, "oracle db" gives false.
        /// </summary>
        public static bool IsServiceTypeMappedByDefault(string serviceTypeName)
        {
            return IsServiceTypeMappedByDefault(StringToType(serviceTypeName));
        }

        /// <summary>
        /// Returns an empty list, never null, both when no type is given and when the factory has
        /// no mapper, so callers can iterate the result without checks.
        /// </summary>
        public static System.Collections.Generic.List<CatalogModel> GetModelByServiceType(PurviewServiceType? serviceType)
        {
            if (!serviceType.HasValue)
            {
                return new System.Collections.Generic.List<CatalogModel>();
            }

            var mapper = PurviewServiceTypeModelFactory.GetModelMapper(serviceType.Value);

            if (mapper is null)
            {
                return new System.Collections.Generic.List<CatalogModel>();
            }

            // Drops any entry whose ExternalName equals the mapper's main object type code, which
            // GetMainObjectType reports separately. The other entries keep the order GetModel
            // returned them in.
            var model = mapper.GetModel().Where(obj => obj.ExternalName != mapper.MainObjectTypeCode).ToList();
            // Runs after filtering, so the excluded main-object entry gets no Classification
            // attribute.
            AddExtendedFieldsToModel(model);

            return model;
        }

        public static System.Collections.Generic.List<CatalogModel> GetModelByServiceTypeString(string serviceTypeName)
        {
            return GetModelByServiceType(StringToType(serviceTypeName));
        }

        /// <summary>
        /// Gives the same code that GetModelByServiceType filters out of the list, or null when the
        /// type is null or has no mapper.
        /// </summary>
        public static string GetMainObjectType(PurviewServiceType? serviceType)
        {
            if (!serviceType.HasValue)
            {
                return null;
            }

            var mapper = PurviewServiceTypeModelFactory.GetModelMapper(serviceType.Value);

            if (mapper is null)
            {
                return null;
            }

            return mapper.MainObjectTypeCode;
        }

        public static string GetMainObjectType(string serviceType)
        {
            return GetMainObjectType(StringToType(serviceType));
        }

        /// <summary>
        /// Appends one Classification attribute, tagged PurviewAttribute, to each entry's
        /// AttributesMapping, changing the objects in place. There is no duplicate check, so a
        /// second call on the same objects adds a second such attribute. An empty list is left
        /// unchanged, and every entry's AttributesMapping must be non-null or Add throws.
        /// </summary>
        public static void AddExtendedFieldsToModel(System.Collections.Generic.List<CatalogModel> model)
        {
            model.ForEach(obj => obj.AttributesMapping.Add(new CatalogAttributesModel()
            {
                ExternalAttribute = "Classification",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.PurviewAttribute
            }));
        }
    }
}
