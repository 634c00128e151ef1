/*
 * Describes two external types of one service for the catalog. GetModel returns a datastore entry
 * mapped to the DB object type and a process entry mapped to SemanticModel, and each entry takes
 * its own attribute list from a static property. Both entries share the same ExternalServiceType
 * string and differ in GUID, external name, object type and attributes. The attribute properties
 * are expression-bodied, so every GetModel call builds new lists and new attribute objects, and
 * nothing is cached or shared between calls. The order of the result is fixed, with the datastore
 * entry first and the process entry second.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
/// <summary>
/// Like SqlServerOnAzureArcEnabledServersModel, this class has no fields or constructor and only
/// exposes the two ICatalogServiceModel members.
/// </summary>
internal class SqoopModel : ICatalogServiceModel
{
    /// <summary>
    /// Returns string.Empty on every read, whichever of the two entries from GetModel a caller is
    /// working with.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    /// <summary>
    /// Returns two CatalogModel entries; a caller that indexes the result gets the datastore entry
    /// at position 0 and the process entry at position 1.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // Both entries set IsImported to true, so that flag does not tell them apart; they differ
        // only by GUID, ExternalName, ObjectTypeValue and attribute list.
        return new List<CatalogModel>
        {
            new CatalogModel
            {
                // No two entries in this file or in SqlServerOnAzureArcEnabledServersModel share a
                // GUID string, while both entries here carry the same ExternalServiceType value.
                ExternalTypeGuid = "3e184360-525f-77ab-d49c-640c560b282a",
                ExternalName = "sqoop_dbdatastore",
                ExternalServiceType = "sqoop",
                IsImported = true,
                AttributesMapping = SqoopDbdatastoreattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DB
            },
            new CatalogModel
            {
                ExternalTypeGuid = "29b80050-0488-6270-e392-4c02894adf3e",
                ExternalName = "sqoop_process",
                ExternalServiceType = "sqoop",
                IsImported = true,
                AttributesMapping = SqoopProcessattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SemanticModel
            }
        };
    }

    /// <summary>
    /// Builds 12 attribute entries for the datastore type on every read, in alphabetical order of
    /// ExternalAttribute. Eight of them (description, displayName, name, owner, qualifiedName,
    /// replicatedFrom, replicatedTo, userDescription) also appear in the process list here and in
    /// the instance list of the other model.
    /// </summary>
    private static List<CatalogAttributesModel> SqoopDbdatastoreattributes => new()
                {
            new CatalogAttributesModel
            {
                // The four names that only this list carries are dbStoreType, source, storeUri and
                // storeUse; the other eight belong to the shared set.
                ExternalAttribute = "dbStoreType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "source",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storeUri",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storeUse",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            }
        };
    /// <summary>
    /// Builds 17 entries for the process type on each read, again sorted by ExternalAttribute.
    /// Besides the shared eight it adds nine names: commandlineOpts, endTime, errorMessage, inputs,
    /// operation, outputs, startTime, status and userName, so 8 + 9 gives the 17 entries.
    /// </summary>
    private static List<CatalogAttributesModel> SqoopProcessattributes => new()
                {
            new CatalogAttributesModel
            {
                // As in the other lists, each entry has an empty BrivitroField and the Default
                // origin, so none is bound to a target field yet.
                ExternalAttribute = "commandlineOpts",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "endTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "operation",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "startTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            }
        };
}
