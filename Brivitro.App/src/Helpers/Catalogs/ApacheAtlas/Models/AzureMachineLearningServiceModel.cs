/*
 * Describes six Azure Machine Learning catalog types for the ICatalogServiceModel contract.
 * GetModel returns one CatalogModel per type, and each one points at a private static property
 * that builds that type's list of external attribute keys. Control flows one way: GetModel reads
 * each attribute property once while it builds its entries, and those properties read nothing
 * else. There is no shared or mutable state, so calls may repeat or come in any order. All six
 * lists share a core of nine keys (accountType, description, displayName, name, owner,
 * qualifiedName, replicatedFrom, replicatedTo, userDescription) and add type-specific keys on top,
 * every one mapped with the Model origin and an empty BrivitroField.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// Azure Machine Learning Service
/// </summary>
internal class AzureMachineLearningServiceModel: ICatalogServiceModel
{
    /// <summary>
    /// Returns an empty string on every read and is computed from nothing else in the class. None
    /// of the ExternalName or ExternalTypeGuid values that GetModel sets is referred to here, so
    /// this property stays the same when entries are added or renamed.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;
   
    /// <summary>
    /// The six entries differ only in ExternalTypeGuid, ExternalName and AttributesMapping;
    /// ExternalServiceType, IsImported and ObjectTypeValue are the same literal values in every
    /// entry. Each AttributesMapping is read from an expression-bodied property while the
    /// initializer runs. Two calls therefore hand out separate attribute lists as well as separate
    /// CatalogModel objects, and no entry shares a list with another entry or with an earlier call.
    /// The properties are static, so building the list needs no instance state beyond the object
    /// GetModel is called on.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // Returns six entries: model version, data version, job, model container, account and data
        // container. Each is marked IsImported, and each maps to ObjectType.Api. The list is built
        // fresh on every call, so callers may change it without touching later results. No two
        // entries share a type id or an external name, and that should hold when new entries are
        // added.
        return new()
        {
            new()
            {
                // Each type id is kept as a plain string literal, not parsed into a Guid, so
                // nothing here checks its format when the list is built. The service-type text
                // "Azure Machine Learning Service" is written out again in all six entries, so
                // renaming it means editing every entry.
                ExternalTypeGuid = "6fc14231-88d1-25dc-090b-f6cb7f3080b2",
                ExternalName = "azure_machine_learning_model_version",
                ExternalServiceType = "Azure Machine Learning Service",
                IsImported = true,
                AttributesMapping = AzureMachineLearningModelVersionattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            },
            new()
            {
                ExternalTypeGuid = "c0204fd3-8f5e-6fbb-b52a-45c2be00d40c",
                ExternalName = "azure_machine_learning_data_version",
                ExternalServiceType = "Azure Machine Learning Service",
                IsImported = true,
                AttributesMapping = AzureMachineLearningDataVersionattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            },
            new()
            {
                ExternalTypeGuid = "dce151f7-08e9-065c-6e67-0eb2e92a13c9",
                ExternalName = "azure_machine_learning_job",
                ExternalServiceType = "Azure Machine Learning Service",
                IsImported = true,
                AttributesMapping = AzureMachineLearningJobattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            },
            new()
            {
                ExternalTypeGuid = "a6921754-595c-9c77-e90b-db18d947b3ac",
                ExternalName = "azure_machine_learning_model_container",
                ExternalServiceType = "Azure Machine Learning Service",
                IsImported = true,
                AttributesMapping = AzureMachineLearningModelContainerattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            },
            new()
            {
                ExternalTypeGuid = "9bd82648-b41d-1c4a-c6cd-22087fd53543",
                ExternalName = "azure_machine_learning_account",
                ExternalServiceType = "Azure Machine Learning Service",
                IsImported = true,
                AttributesMapping = AzureMachineLearningAccountattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            },
            new()
            {
                ExternalTypeGuid = "db3e06b8-fa2c-27b0-6eb5-8aa0190f308e",
                ExternalName = "azure_machine_learning_data_container",
                ExternalServiceType = "Azure Machine Learning Service",
                IsImported = true,
                AttributesMapping = AzureMachineLearningDataContainerattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            }
        };
    }

    /// <summary>
    /// Built as an expression-bodied property, so each read creates a new list. Changes made to one
    /// read's list never reach a later call to GetModel. Every entry here leaves BrivitroField empty
    /// and sets AttributeOrigin to Model. That means none of these catalog attributes is tied to a
    /// named field yet.
    /// </summary>
    private static List<CatalogAttributesModel> AzureMachineLearningModelVersionattributes
        => new()
        {
            new() { ExternalAttribute = "accountName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "accountType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "createdTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "modelType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "tags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "version", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model}
        };
    /// <summary>
    /// Fourteen keys, matching the model-version list one for one except that dataType takes the
    /// place of modelType. Like every list in this class, it is sorted alphabetically by
    /// ExternalAttribute, for example dataType before description because "a" sorts before "e".
    /// That order is kept only by hand, since the list is a literal initializer. Every entry again
    /// leaves BrivitroField empty and uses the Model origin. Each read builds new
    /// CatalogAttributesModel objects, so editing one returned list leaves the others unchanged.
    /// </summary>
    private static List<CatalogAttributesModel> AzureMachineLearningDataVersionattributes
        => new()
        {
            new() { ExternalAttribute = "accountName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "accountType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "createdTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "tags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "version", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model}
        };
    /// <summary>
    /// Nineteen keys, the longest list here. The core plus accountName, createdTime and tags is
    /// extended with job-specific keys: errorMessage, experimentName, inputs, outputs, settings,
    /// status and type. Unlike the two version lists, it has no version key. The alphabetical order
    /// holds across the added keys too; outputs comes before owner because "u" sorts before "w". As
    /// in the other lists, BrivitroField is an empty string and AttributeOrigin is Model on every
    /// entry, and a new list is built on each read.
    /// </summary>
    private static List<CatalogAttributesModel> AzureMachineLearningJobattributes
        => new()
        {
            new() { ExternalAttribute = "accountName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "accountType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "createdTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "experimentName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "settings", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "tags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model}
        };
    /// <summary>
    /// Ten keys: the nine-key core plus accountName. Compared with the model-version list, it drops
    /// createdTime, modelType, tags and version, so a container entry carries no timestamp, type or
    /// version key. The DataContainer list below holds the same ten keys in the same order, but it
    /// is a separate property, so changing one list does not change the other. Every entry keeps
    /// BrivitroField empty and uses the Model origin.
    /// </summary>
    private static List<CatalogAttributesModel> AzureMachineLearningModelContainerattributes
        => new()
        {
            new() { ExternalAttribute = "accountName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "accountType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model}
        };
    /// <summary>
    /// Fourteen keys. It has no accountName, which every other list includes, and it adds id,
    /// location, resourceGroupName and subscriptionId. Its timestamp key is spelled createTime,
    /// while the model-version, data-version and job lists use createdTime, and both container
    /// lists have neither. With the alphabetical order kept, createTime falls between accountType
    /// and description, and resourceGroupName and subscriptionId fall between replicatedTo and
    /// userDescription. Each entry leaves BrivitroField empty and uses the Model origin.
    /// </summary>
    private static List<CatalogAttributesModel> AzureMachineLearningAccountattributes
        => new()
        {
            new() { ExternalAttribute = "accountType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "id", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "location", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "resourceGroupName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "subscriptionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model}
        };
    /// <summary>
    /// Holds the same ten keys in the same order as the ModelContainer list. Because it is its own
    /// property, a key added to one container list is not picked up by the other. Each read builds
    /// a new list of new entries, each with an empty BrivitroField and the Model origin, as in the
    /// other five lists.
    /// </summary>
    private static List<CatalogAttributesModel> AzureMachineLearningDataContainerattributes
        => new()
        {
            new() { ExternalAttribute = "accountName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "accountType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Model}
        };
}
