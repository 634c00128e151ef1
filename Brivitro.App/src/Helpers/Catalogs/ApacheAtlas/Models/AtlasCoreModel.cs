/*
 * Describes seventeen external catalog types, all tagged with the service type "atlas_core". For
 * each type, a caller of GetModel gets its identifier, its external name, the attribute names to
 * read from it and the local object type it maps to. GetModel builds one CatalogModel per type and
 * fills AttributesMapping from the private static property written for that type. Every one of
 * those properties is expression-bodied, so each read builds a new list of new attribute objects;
 * nothing is cached or shared between calls. The class has no fields and reads nothing from
 * outside itself, so there is no shared state and no required call order.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// Implements ICatalogServiceModel entirely from literal data. Both members can be called any
/// number of times and in any order. Each call gives the same values, because every value is fixed
/// in source.
/// </summary>
internal class AtlasCoreModel : ICatalogServiceModel
{
    /// <summary>
    /// Returns string.Empty on every read, not any of the ExternalName or ExternalTypeGuid values
    /// listed in GetModel.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    /// <summary>
    /// Builds the result from scratch on each call. The collection expression creates a new
    /// List&lt;CatalogModel&gt;, and each AttributesMapping getter creates its own attribute list.
    /// A caller may therefore sort, filter or edit the returned lists without affecting later
    /// calls. The result has seventeen entries in the order written, and none of them is null.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // ExternalServiceType is "atlas_core" and IsImported is true in all seventeen entries.
        // Only ExternalTypeGuid, ExternalName, AttributesMapping and ObjectTypeValue vary.
        // ObjectTypeValue is not unique: Dataset is used six times, Folder four times, Database
        // and Procedure twice each, and Report, Package and CheckConstraint once each. Code that
        // must tell entries apart has to use ExternalTypeGuid or ExternalName, which are distinct
        // across the list.
        return
        [
            new CatalogModel
            {
                // ExternalTypeGuid is a fixed string literal, not generated, so it is identical on
                // every call; editing it changes the identifier callers see for this type. Each
                // entry pairs its ExternalName with a property named after it, here
                // "Referenceable" with Referenceableattributes. Adding a type therefore means
                // adding both an entry in this list and a new attribute property below.
                ExternalTypeGuid = "2754034c-862f-2f09-87d3-083934e18247",
                ExternalName = "Referenceable",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Referenceableattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Report
            },
            new CatalogModel
            {
                ExternalTypeGuid = "6cf9925d-1d61-10e2-11ba-90448dd15e9b",
                ExternalName = "__AtlasUserSavedSearch",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasusersavedsearchattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataset
            },
            new CatalogModel
            {
                ExternalTypeGuid = "7fb59bad-ab03-5641-7b95-7d2d78d1283d",
                ExternalName = "__internal",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Internalattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
            },
            new CatalogModel
            {
                ExternalTypeGuid = "31a623e0-4eda-900d-7bf7-bc6612296efc",
                ExternalName = "Path",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Pathattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
            },
            new CatalogModel
            {
                ExternalTypeGuid = "224fce26-50b7-22ec-f5e8-1ac416bc1e0e",
                ExternalName = "AtlasGlossaryTerm",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasglossarytermattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
            },
            new CatalogModel
            {
                ExternalTypeGuid = "556fac3d-a34c-19cc-e02a-42c3b692b30f",
                ExternalName = "AtlasGlossaryCategory",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasglossarycategoryattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CheckConstraint
            },
            new CatalogModel
            {
                ExternalTypeGuid = "c6fed46e-9319-7071-93c1-b9a6568c0da1",
                ExternalName = "AtlasServer",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasserverattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataset
            },
            new CatalogModel
            {
                ExternalTypeGuid = "27a96e6b-4874-f41a-645e-08ee59c086d4",
                ExternalName = "AtlasGlossary",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasglossaryattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
            },
            new CatalogModel
            {
                ExternalTypeGuid = "46e7cd3b-9eed-ee40-0083-3bdd0c3e9bb3",
                ExternalName = "DataSet",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Datasetattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataset
            },
            new CatalogModel
            {
                ExternalTypeGuid = "d647f1a6-cf0f-d720-d36a-badfb2bd1242",
                ExternalName = "Asset",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Assetattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataset
            },
            new CatalogModel
            {
                ExternalTypeGuid = "dddb8af5-3173-317b-cf59-ac28acd65d7c",
                ExternalName = "ProcessExecution",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Processexecutionattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
            },
            new CatalogModel
            {
                ExternalTypeGuid = "f9b8c4f4-d3f8-0b74-901a-373b679580fc",
                ExternalName = "__AtlasUserProfile",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasuserprofileattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataset
            },
            new CatalogModel
            {
                ExternalTypeGuid = "151a8287-9fd4-d2ec-0c42-3e08361d7164",
                ExternalName = "Infrastructure",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Infrastructureattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
            },
            new CatalogModel
            {
                ExternalTypeGuid = "64701b27-85ad-5330-dd6e-9fb838daa45e",
                ExternalName = "__ExportImportAuditEntry",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Exportimportauditentryattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
            },
            new CatalogModel
            {
                ExternalTypeGuid = "ec2473f5-6d47-03f3-3c1b-b9dbc6fe1f5c",
                ExternalName = "Process",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Processattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
            },
            new CatalogModel
            {
                ExternalTypeGuid = "0b8cd591-a23e-f880-1767-a75434b96832",
                ExternalName = "__AtlasAuditEntry",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Atlasauditentryattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Dataset
            },
            new CatalogModel
            {
                ExternalTypeGuid = "6e14cfd2-152a-dc54-15ad-9132a50895cd",
                ExternalName = "ddl",
                ExternalServiceType = "atlas_core",
                IsImported = true,
                AttributesMapping = Ddlattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
            }
        ];
    }

    /// <summary>
    /// Three attributes for the Referenceable entry. qualifiedName, replicatedFrom and replicatedTo
    /// also appear in the eight-name lists further down and in Ddlattributes. Each of those lists
    /// declares its own copies, though, so editing this list changes only the Referenceable entry.
    /// </summary>
    private static List<CatalogAttributesModel> Referenceableattributes =>
    [
        new CatalogAttributesModel
        {
            // Every attribute in this file uses the same BrivitroField and AttributeOrigin values
            // as this one. Only ExternalAttribute differs between entries.
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Six attributes for the __AtlasUserSavedSearch entry. It is the only list that uses
    /// ownerName, searchParameters, searchType, uiParameters or uniqueName, and it has no
    /// qualifiedName entry.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasusersavedsearchattributes =>
    [
        new CatalogAttributesModel
        {
            // Within each list, names are written in alphabetical order, as here: name, ownerName,
            // searchParameters and so on. No name repeats inside a list. ExternalAttribute holds
            // the name exactly as written, including its letter case, so "ownerName" and
            // "ownername" would be different strings.
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "ownerName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "searchParameters",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "searchType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "uiParameters",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "uniqueName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// The empty collection expression gives the __internal entry a non-null List with a Count of
    /// zero. Code walking AttributesMapping finds nothing to map for that entry but needs no null
    /// check. This is the only empty list in the class.
    /// </summary>
    private static List<CatalogAttributesModel> Internalattributes => [];

    /// <summary>
    /// Eight attributes for the Path entry. Datasetattributes, Assetattributes,
    /// Processexecutionattributes and Infrastructureattributes hold exactly these eight names in
    /// the same order, and Processattributes holds them plus four more. The six lists are separate
    /// properties, so a change to one does not reach the others; to keep them equal, each must be
    /// edited by hand.
    /// </summary>
    private static List<CatalogAttributesModel> Pathattributes =>
    [
        new CatalogAttributesModel
        {
            // The list is the three Referenceable names plus description, displayName, name, owner
            // and userDescription, merged in alphabetical order: 3 + 5 = 8 entries.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Twelve attributes for the AtlasGlossaryTerm entry, which maps to Folder. Together with
    /// Processattributes it is the largest list in the class. additionalAttributes and attributes
    /// are plain names here and get one entry each, like any other name.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasglossarytermattributes =>
    [
        new CatalogAttributesModel
        {
            // abbreviation, examples, nickName and resources appear in no other list in this
            // class. status also occurs in Processattributes, and usage also occurs in
            // Atlasglossaryattributes.
            ExternalAttribute = "abbreviation",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "additionalAttributes",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "attributes",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "examples",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "longDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "nickName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "resources",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "shortDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "status",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "usage",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Five attributes for the AtlasGlossaryCategory entry, the only entry whose ObjectTypeValue is
    /// CheckConstraint.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasglossarycategoryattributes =>
    [
        new CatalogAttributesModel
        {
            // All five names also appear in Atlasglossarytermattributes and
            // Atlasglossaryattributes. This list is independent of both, so a name added to the
            // term list does not appear here unless it is written here too.
            ExternalAttribute = "additionalAttributes",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "longDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "shortDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Five attributes for the AtlasServer entry, which maps to Dataset. Eleven of the seventeen
    /// lists include qualifiedName; this one, like the saved search, user profile and both audit
    /// entry lists, does not.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasserverattributes =>
    [
        new CatalogAttributesModel
        {
            // additionalInfo and urls occur only in this list. fullName also appears in
            // Atlasuserprofileattributes.
            ExternalAttribute = "additionalInfo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "fullName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "urls",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Seven attributes for the AtlasGlossary entry, which maps to Database. Compared with
    /// Atlasglossarycategoryattributes it adds language and usage: 5 + 2 = 7.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasglossaryattributes =>
    [
        new CatalogAttributesModel
        {
            // language is used by this list alone; the other six names also occur in the glossary
            // term list.
            ExternalAttribute = "additionalAttributes",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "language",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "longDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "shortDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "usage",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Eight attributes for the DataSet entry, with the same names and order as Pathattributes.
    /// DataSet maps to Dataset while Path maps to Folder, so sharing an attribute set does not
    /// imply sharing an object type.
    /// </summary>
    private static List<CatalogAttributesModel> Datasetattributes =>
    [
        new CatalogAttributesModel
        {
            // The names are written out again instead of reading Pathattributes, so every object
            // this getter returns belongs to this list alone.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Eight attributes for the Asset entry, which maps to Dataset. They match Pathattributes and
    /// Datasetattributes name for name.
    /// </summary>
    private static List<CatalogAttributesModel> Assetattributes =>
    [
        new CatalogAttributesModel
        {
            // The getter runs on every access, so two reads of Assetattributes return different
            // List instances that hold equal values.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Eight attributes for the ProcessExecution entry, which maps to Procedure. It uses the Path
    /// set of names and lacks errorMessage, inputs, outputs and status, which Processattributes
    /// adds.
    /// </summary>
    private static List<CatalogAttributesModel> Processexecutionattributes =>
    [
        new CatalogAttributesModel
        {
            // As in the other copies of this set, description and userDescription are two distinct
            // names and each has its own entry.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Three attributes for the __AtlasUserProfile entry, which maps to Dataset. savedSearches is a
    /// plain attribute name like the others; nothing in this class links it to the
    /// __AtlasUserSavedSearch entry or its list.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasuserprofileattributes =>
    [
        new CatalogAttributesModel
        {
            // fullName is shared with Atlasserverattributes, and name appears in most lists here.
            ExternalAttribute = "fullName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "savedSearches",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Eight attributes for the Infrastructure entry, which maps to Database. It is the fifth list
    /// with exactly the Path set of names.
    /// </summary>
    private static List<CatalogAttributesModel> Infrastructureattributes =>
    [
        new CatalogAttributesModel
        {
            // Same names, order and values as Pathattributes.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Eight attributes for the __ExportImportAuditEntry entry, which maps to Procedure. It shares
    /// only operation and userName with Atlasauditentryattributes. The two lists use different
    /// names for their time values: operationStartTime and operationEndTime here, startTime and
    /// endTime there.
    /// </summary>
    private static List<CatalogAttributesModel> Exportimportauditentryattributes =>
    [
        new CatalogAttributesModel
        {
            // operationParams, resultSummary, sourceServerName and targetServerName are listed
            // only here.
            ExternalAttribute = "operation",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "operationEndTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "operationParams",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "operationStartTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "resultSummary",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "sourceServerName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "targetServerName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Twelve attributes for the Process entry, which maps to Folder. These are the eight Path
    /// names plus errorMessage, inputs, outputs and status, merged into alphabetical order rather
    /// than appended: 8 + 4 = 12.
    /// </summary>
    private static List<CatalogAttributesModel> Processattributes =>
    [
        new CatalogAttributesModel
        {
            // errorMessage, inputs and outputs appear in no other list; status also appears in
            // Atlasglossarytermattributes.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "errorMessage",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "inputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "outputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "status",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Eight attributes for the __AtlasAuditEntry entry, which maps to Dataset.
    /// </summary>
    private static List<CatalogAttributesModel> Atlasauditentryattributes =>
    [
        new CatalogAttributesModel
        {
            // clientId, params, result and resultCount are unique to this list. endTime, startTime
            // and operation have counterparts in Exportimportauditentryattributes, but with
            // different names except for operation.
            ExternalAttribute = "clientId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "endTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "operation",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "params",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "result",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "resultCount",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "startTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];

    /// <summary>
    /// Seven attributes for the ddl entry, which maps to Folder. It combines the three
    /// Referenceable names with execTime, queryText, serviceType and userName: 3 + 4 = 7.
    /// </summary>
    private static List<CatalogAttributesModel> Ddlattributes =>
    [
        new CatalogAttributesModel
        {
            // serviceType is an attribute name to read from the external type. It is unrelated to
            // the ExternalServiceType value "atlas_core" that GetModel sets on each CatalogModel.
            ExternalAttribute = "execTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "queryText",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "serviceType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Synchronized
        }
    ];
}
