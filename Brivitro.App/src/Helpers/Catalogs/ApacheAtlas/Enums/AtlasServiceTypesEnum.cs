/*
 * Converts Apache Atlas service-type names to a nested enum and back, and uses the enum to fetch
 * catalog models and the main object type code through AtlasServiceTypeModelFactory. The string
 * overloads parse the name with StringToType first. An unknown name therefore becomes null and
 * yields an empty list, false or null rather than an exception. The two switches mirror each
 * other, so a new service type needs an arm in each.
 */
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.ServcieTypeMapping;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
using Brivitro.Import.Models.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums;
public class AtlasServiceTypesEnum
{
    public enum AtlasServiceType
    {
        Azure,
        Avro,
        Aws,
        Falcon,
        Flink,
        FileSystem,
        Gcp,
        Hbase,
        Hive,
        Impala,
        Kafka,
        Ml,
        Ozone,
        Rdbms,
        Spark,
        Sqoop,
        Storm,
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "Hive" or "file-system" returns null.
    /// </summary>
    public static AtlasServiceType? StringToType(string serviceTypeName)
    {
        return serviceTypeName switch
        {
            "azure" => AtlasServiceType.Azure,
            "avro" => AtlasServiceType.Avro,
            "aws" => AtlasServiceType.Aws,
            "falcon" => AtlasServiceType.Falcon,
            "flink" => AtlasServiceType.Flink,
            "file_system" => AtlasServiceType.FileSystem,
            "gcp" => AtlasServiceType.Gcp,
            "hbase" => AtlasServiceType.Hbase,
            "hive" => AtlasServiceType.Hive,
            "impala" => AtlasServiceType.Impala,
            "kafka" => AtlasServiceType.Kafka,
            "ml" => AtlasServiceType.Ml,
            "ozone" => AtlasServiceType.Ozone,
            "rdbms" => AtlasServiceType.Rdbms,
            "spark" => AtlasServiceType.Spark,
            "sqoop" => AtlasServiceType.Sqoop,
            "storm" => AtlasServiceType.Storm,
            _ => null,
        };
    }

    /// <summary>
    /// The null arm is reached only by an enum value cast from a number outside the defined
    /// members.
    /// </summary>
    public static string TypeToString(AtlasServiceType serviceType)
    {
        return serviceType switch
        {
            AtlasServiceType.Azure => "azure",
            AtlasServiceType.Avro => "avro",
            AtlasServiceType.Aws => "aws",
            AtlasServiceType.Falcon => "falcon",
            AtlasServiceType.Flink => "flink",
            AtlasServiceType.FileSystem => "file_system",
            AtlasServiceType.Gcp => "gcp",
            AtlasServiceType.Hbase => "hbase",
            AtlasServiceType.Hive => "hive",
            AtlasServiceType.Impala => "impala",
            AtlasServiceType.Kafka => "kafka",
            AtlasServiceType.Ml => "ml",
            AtlasServiceType.Ozone => "ozone",
            AtlasServiceType.Rdbms => "rdbms",
            AtlasServiceType.Spark => "spark",
            AtlasServiceType.Sqoop => "sqoop",
            AtlasServiceType.Storm => "storm",
            _ => null,
        };
    }

    /// <summary>
    /// Only Hbase and Hive count as mapped by default; null and every other type give false.
    /// </summary>
    public static bool IsServiceTypeMappedByDefault(AtlasServiceType? serviceType)
    {
        return serviceType switch
        {
            AtlasServiceType.Hbase => true,
            AtlasServiceType.Hive => true,
            _ => false,
        };
    }

    public static bool IsServiceTypeMappedByDefault(string serviceTypeName)
    {
        return IsServiceTypeMappedByDefault(StringToType(serviceTypeName));
    }

    /// <summary>
    /// Returns an empty list when the type is null or the factory has no mapper for it. The model
    /// whose ExternalName equals the mapper's MainObjectTypeCode is left out, so only the types
    /// beneath the main object remain.
    /// </summary>
    public static List<CatalogModel> GetModelByServiceType(AtlasServiceType? serviceType)
    {
        if (serviceType == null)
            return new List<CatalogModel>();

        ICatalogServiceModel mapper = AtlasServiceTypeModelFactory.GetModelMapper(serviceType.Value);
        return mapper?.GetModel().Where(obj => obj.ExternalName != mapper.MainObjectTypeCode).ToList()
               ?? new List<CatalogModel>();
    }

    public static List<CatalogModel> GetModelByServiceTypeString(string serviceTypeName)
    {
        return GetModelByServiceType(StringToType(serviceTypeName));
    }
    /// <summary>
    /// Null both for a null type and for a type with no mapper.
    /// </summary>
    public static string GetMainObjectType(AtlasServiceType? serviceType)
    {
        if (serviceType == null)
            return null;
        ICatalogServiceModel mapper = AtlasServiceTypeModelFactory.GetModelMapper(serviceType.Value);
        return mapper?.MainObjectTypeCode;
    }

    public static string GetMainObjectType(string serviceType)
    {
        return GetMainObjectType(StringToType(serviceType));
    }
}
