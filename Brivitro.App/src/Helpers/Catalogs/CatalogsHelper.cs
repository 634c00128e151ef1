/*
 * Builds the list of catalog models that map a catalog's entity types and their external
 * attributes onto Brivitro synchronization fields. The list is stored as JSON in a database row's
 * Param1. When Param1 holds no stored list, the models come fresh from the importer for the
 * database type. Otherwise the stored models are loaded and merged with freshly imported ones, so
 * new entities and attributes are added while existing attribute mappings are kept. Attribute
 * matching reflects over the property names of a synchronization class chosen per database and
 * object type, after dropping names that look like names, ids, fields or types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.App.Helpers.Catalogs.Purview.Enums;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Helpers.Catalogs;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Import.Models.Purview;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs;

public static class CatalogsHelper
{
    /// <summary>
    /// Both paths return models whose attributes are already matched to Brivitro fields where a
    /// property name fits.
    /// </summary>
    public static List<CatalogModel> GetCatalogModels(DatabaseRow databaseRow, SharedDatabaseTypeEnum.DatabaseType databaseType)
    {
        //for the first synchronize and when we remove structure the Param1 will be empty
        if (databaseRow.Param1.IsNullOrEmpty() || string.Equals(databaseRow.Param1, "[]"))
        {
            return GetNewCatalogModel(databaseRow, databaseType);
        }

        return UpdateCatalogModel(databaseRow, databaseType);
    }

    private static List<CatalogModel> GetNewCatalogModel(DatabaseRow databaseRow, SharedDatabaseTypeEnum.DatabaseType databaseType)
    {
        // The SSL setting is passed to the importer so it can connect accordingly.
        var isSSLTurnedOff = SSLTypeEnum.StringToType(databaseRow.SSLType) == SSLTypeEnum.SSLType.Off;

        // A database type with no importer yields an empty list rather than an exception.
        var models = CatalogModelImporterFactory.GetCatalogModelImporter(databaseType)?.GetCatalogModelsList(databaseRow, isSSLTurnedOff) ?? new List<CatalogModel>();

        foreach (var model in models)
        {
            // Each model's object type picks the synchronization class whose properties the
            // attributes are matched against.
            GetAttributesValues(model, GetTypeOfCatalogObject(databaseType, model.ObjectTypeValue));
        }
        return models;
    }

    private static List<CatalogModel> UpdateCatalogModel(DatabaseRow databaseRow, SharedDatabaseTypeEnum.DatabaseType databaseType)
    {
        // Stored models keep the BrivitroField values already saved for their attributes.
        var models = CatalogModelFromJson(databaseRow.Param1).ToList();
        // Fresh models come from the catalog and already carry matched BrivitroField values.
        var actualModels = GetNewCatalogModel(databaseRow, databaseType);
        // As in the fresh path, an unsupported database type has no importer and so no main object type.
        var mainObjectType = CatalogModelImporterFactory.GetCatalogModelImporter(databaseType)?.GetMainObjectType(databaseRow);

        // Stored models named after the main object type are dropped. The Purview importer skips
        // that entity, so it does not survive the merge. When mainObjectType is null, only models
        // with a null ExternalName are removed.
        models.RemoveAll(obj => obj.ExternalName == mainObjectType);

        foreach (var actualModel in actualModels)
        {
            // A model's identity is the triple of type GUID, external name and service type. A
            // fresh model with no stored match is appended whole.
            if (!models.Any(x => x.ExternalTypeGuid == actualModel.ExternalTypeGuid
                        && x.ExternalName == actualModel.ExternalName
                        && x.ExternalServiceType == actualModel.ExternalServiceType))
            {
                models.Add(actualModel);
            }
            else
            {
                // Never null here, because the Any check above matched. With duplicate stored
                // entries, only the first receives new attributes.
                var currentModel = models.FirstOrDefault(x => x.ExternalTypeGuid == actualModel.ExternalTypeGuid
                        && x.ExternalName == actualModel.ExternalName
                        && x.ExternalServiceType == actualModel.ExternalServiceType);
                foreach (var attribute in actualModel.AttributesMapping)
                {
                    // Attributes are matched by exact, case-sensitive ExternalAttribute. Stored
                    // attributes are never overwritten, and only attributes missing from the
                    // stored model are added.
                    if (!currentModel.AttributesMapping.Any(x => x.ExternalAttribute == attribute.ExternalAttribute))
                    {
                        currentModel.AttributesMapping.Add(attribute);
                    }
                }
            }
        }

        return models;
    }

    public static List<string> GetAttributeList(SharedDatabaseTypeEnum.DatabaseType? databaseType, SharedObjectTypeEnum.ObjectType objectType)
    {
        // With no database type there is nothing to reflect over, so the list is empty.
        if (!databaseType.HasValue) return new List<string>();
        var properties = GetTypeOfCatalogObject(databaseType, objectType).GetProperties();

        return FilterProperties(properties);
    }

    public static string CatalogModelToJson(List<CatalogModel> models)
    {
        // Indented output makes the stored Param1 readable.
        return JsonSerializer.Serialize(models, new JsonSerializerOptions
        {
            WriteIndented = true,
        });
    }

    public static List<CatalogModel> CatalogModelFromJson(string json)
    {
        // Blank input gives an empty list. Malformed JSON makes the deserializer throw.
        if (string.IsNullOrWhiteSpace(json))
            return new List<CatalogModel>();

        return JsonSerializer.Deserialize<List<CatalogModel>>(json);
    }

    public static SharedObjectTypeEnum.ObjectType GetMatchingObjectType(string atlasTypeName)
    {
        // The Atlas-style mapping is tried first, and the closest-match search is only used when
        // it returns null.
        return CatalogsObjectTypeMapper.GetObjectTypeForAtlasLikeCatalog(atlasTypeName)
               ?? CatalogsImportHelper.FindClosestObjectType(atlasTypeName);
    }

    public static bool IsServiceTypeMappedByDefault(DatabaseRow databaseRow)
    {
        // A row without a type is never mapped by default.
        if (databaseRow.Type is null || databaseRow.Type == null)
            return false;

        // The service type is read from Param2 for Azure Data Lake and from Param6 for Purview.
        // Any other database type is not mapped by default.
        return databaseRow.Type switch
        {
            SharedDatabaseTypeEnum.DatabaseType.AzureDataLake => AtlasServiceTypesEnum.IsServiceTypeMappedByDefault(databaseRow.Param2),
            SharedDatabaseTypeEnum.DatabaseType.Purview => PurviewServiceTypeEnum.IsServiceTypeMappedByDefault(databaseRow.Param6),
            _ => false
        };
    }

    private static void GetAttributesValues(CatalogModel model, Type objectType)
    {
        List<string> properties = FilterProperties(objectType.GetProperties());

        // An attribute is only assigned when a filtered property matches its name ignoring case.
        // Unmatched attributes keep whatever BrivitroField they had.
        foreach (var attribute in model.AttributesMapping.ToList())
        {
            var property = properties.FirstOrDefault(p => string.Equals(p, attribute.ExternalAttribute, StringComparison.OrdinalIgnoreCase));
            if (property != null)
            {
                attribute.BrivitroField = property;
            }
        }
    }

    private static List<string> FilterProperties(PropertyInfo[] propertyInfo)
    {
        var propertiesNames = propertyInfo.Select(x => x.Name).ToList();
        // Example: "Description" is kept and "DataType" is kept by the exception, while
        // "ColumnType", "TableName" and "Width" (which contains "id") are dropped.
        return propertiesNames.Where(name =>
            !name.Contains("name", StringComparison.CurrentCultureIgnoreCase)
            && !name.Contains("field", StringComparison.CurrentCultureIgnoreCase)
            && !name.Contains("id", StringComparison.CurrentCultureIgnoreCase)
            && (!name.Contains("type", StringComparison.CurrentCultureIgnoreCase) || name.Equals("datatype", StringComparison.CurrentCultureIgnoreCase))
            ).ToList();
    }

    private static Type GetTypeOfCatalogObject(SharedDatabaseTypeEnum.DatabaseType? databaseType, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (databaseType.HasValue)
        {
            // For Azure Data Lake and Purview, column-stored object types map to the column class
            // and table-stored types to the object class. Column membership is checked first, so a
            // type in both lists counts as a column.
            switch (databaseType)
            {
                case SharedDatabaseTypeEnum.DatabaseType.AzureDataLake:
                    if (SharedObjectTypeEnum.GetTypesStoredInColumnsTable().ToList().Contains(objectType))
                    {
                        return typeof(ColumnSynchronizationForApacheAtlasObject);
                    }
                    else if (SharedObjectTypeEnum.GetTypesStoredInTablesTable().ToList().Contains(objectType))
                    {
                        return typeof(ObjectSynchronizationForApacheAtlasObject);
                    }

                    return typeof(ObjectSynchronizationObject);
                case SharedDatabaseTypeEnum.DatabaseType.Purview:
                    if (SharedObjectTypeEnum.GetTypesStoredInColumnsTable().ToList().Contains(objectType))
                    {
                        return typeof(ColumnSynchronizationPurviewObject);
                    }
                    else if (SharedObjectTypeEnum.GetTypesStoredInTablesTable().ToList().Contains(objectType))
                    {
                        return typeof(ObjectSynchronizationPurviewObject);
                    }

                    return typeof(ObjectSynchronizationObject);
                default:
                    break;
            }
        }
        // Any other database type, or a missing one, falls back to the generic object class.
        return typeof(ObjectSynchronizationObject);
    }
}
