/*
 * Supplies a fixed mapping catalog for the external service type "atlas_core": GetModel builds 18
 * CatalogModel entries, each pairing an external type name and identifier string with a local
 * SharedObjectTypeEnum.ObjectType and a list of external attribute names. The attribute lists come
 * from private static properties whose bodies are expressions, so every read, and therefore every
 * GetModel call, creates new list and item objects. No state is kept between calls and no call
 * order is needed. Every attribute entry starts with BrivitroField set to "" and AttributeOrigin
 * set to External, so the pairing of attributes with fields is left to the code that consumes the
 * returned model.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel and declares no fields, so an instance carries no state and
    /// any two instances give equal results. All of its data is written inline as literals. The
    /// private static attribute-list properties below are read only by GetModel in this class, so
    /// changing one of them changes exactly one entry of the model.
    /// </summary>
    internal class AtlasCoreModel : ICatalogServiceModel
    {
        /// <summary>
        /// Each read returns string.Empty, and there is no setter, so no caller can assign a code
        /// here. Every instance reports the same empty value, whatever GetModel returns.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns a new list with new CatalogModel objects on every call, so callers may edit
        /// mappings, for example by filling BrivitroField, without changing what the next call
        /// returns. There are 18 entries, one per external type, and each ExternalName appears
        /// once.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The collection initializer adds entries in the written order, so index 0 is DataSet
            // and index 17 is AtlasGlossary, and reordering them changes the order callers see.
            // The entries fall onto seven ObjectType values: Table for 7 types, Structure for 4,
            // DatabaseDatasource and PipelineTask for 2 each, and TableTypeDefinition, Bucket and
            // Pipeline for 1 each, which adds up to 18. Every entry repeats ExternalServiceType
            // "atlas_core" and IsImported true by hand, so a new entry must set both itself to
            // match the others.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The identifier is stored as a plain string, and nothing in this class parses
                    // or checks it as a Guid, so a malformed value would pass through here
                    // unchanged. All 18 identifiers differ. Each one is set beside its
                    // ExternalName, and that placement is the only link between a name and its
                    // identifier in this class, so the two must be moved or edited together.
                    ExternalTypeGuid = "78c98465-eb9f-4a8c-8c7b-8db74be47103",
                    ExternalName = "DataSet",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = DatasetAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "899c5486-f3f5-48ae-b3c3-8c07327a37c8",
                    ExternalName = "Referenceable",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = ReferenceableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableTypeDefinition
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4bc9119d-0327-492f-9de5-7af6044f4dd5",
                    ExternalName = "Asset",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AssetAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1a8bd81a-efe3-4184-8fd5-778c18d2da31",
                    ExternalName = "__AtlasUserSavedSearch",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasusersavedsearchAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7919ae37-6767-4eb0-a6b4-c6238f665de1",
                    ExternalName = "__internal",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = InternalAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Bucket
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9bca4e1f-be2f-41e6-9a2c-1eed7e035957",
                    ExternalName = "__AtlasUserProfile",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasuserprofileAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8496a49f-5af4-4b8e-960f-c072680eac4b",
                    ExternalName = "Infrastructure",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = InfrastructureAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DatabaseDatasource
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4e25d2b4-48ff-4f5d-88a1-228a4231d3b6",
                    ExternalName = "Path",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = PathAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c79af720-dcd3-4ce6-a77a-fa9981d615b3",
                    ExternalName = "AtlasGlossaryTerm",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasglossarytermAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "782e755e-3fed-4396-a7bb-bfa68bc147cf",
                    ExternalName = "__ExportImportAuditEntry",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = ExportimportauditentryAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PipelineTask
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cb766da0-9dcc-466d-b9fd-52039a8aaf21",
                    ExternalName = "Process",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = ProcessAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3733b4d9-30d5-46e8-ad7a-878d2ab3ab9b",
                    ExternalName = "__AtlasMetricsStat",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasmetricsstatAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9a80b3a4-6e98-4aac-9fd5-1e3da03f2dae",
                    ExternalName = "__AtlasAuditEntry",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasauditentryAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cd10bdc6-4683-478a-9c02-49aee85e637e",
                    ExternalName = "AtlasGlossaryCategory",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasglossarycategoryAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DatabaseDatasource
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "faf44441-4118-48a7-9f10-a4440e861efc",
                    ExternalName = "AtlasServer",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasserverAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fd8c41e2-3118-423c-8256-ee475d533258",
                    ExternalName = "ProcessExecution",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = ProcessexecutionAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PipelineTask
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f0666974-f8f5-492b-8959-e435867ab56a",
                    ExternalName = "ddl",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = DdlAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d5c2283a-4b6e-4633-bca1-a1a2bf8cb746",
                    ExternalName = "AtlasGlossary",
                    ExternalServiceType = "atlas_core",
                    IsImported = true,
                    AttributesMapping = AtlasglossaryAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Pipeline
                }
            };
        }
        /// <summary>
        /// Seven attributes for DataSet: description, owner, displayName, userDescription,
        /// qualifiedName, replicatedFrom and replicatedTo. The Asset, Infrastructure, Path and
        /// ProcessExecution lists have exactly the same names in the same order, and Process has
        /// the same seven after inputs and outputs. Each list is written out in full rather than
        /// built from another, so renaming a shared attribute means editing every copy. The last
        /// three items match ReferenceableAttributes.
        /// </summary>
        static List<CatalogAttributesModel> DatasetAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField ="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField ="" , AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField ="" , AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// The three attributes shared by most of the lists that follow: qualifiedName,
        /// replicatedFrom and replicatedTo. Like every list here, it has BrivitroField empty and
        /// AttributeOrigin set to External.
        /// </summary>
        static List<CatalogAttributesModel> ReferenceableAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Same seven names, in the same order, as DatasetAttributes. The two properties are
        /// separate literals and each read builds its own objects, so filling BrivitroField on the
        /// DataSet mapping leaves the Asset mapping untouched, even within a single GetModel
        /// result.
        /// </summary>
        static List<CatalogAttributesModel> AssetAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        }; 
        /// <summary>
        /// Five attributes for the __AtlasUserSavedSearch entry: ownerName, searchType, uniqueName,
        /// searchParameters and uiParameters. None of these names appears in any other list in this
        /// class. The list has no qualifiedName, so none of the three ReferenceableAttributes items
        /// is part of this mapping.
        /// </summary>
        static List<CatalogAttributesModel> AtlasusersavedsearchAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "ownerName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "searchType", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "uniqueName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "searchParameters", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "uiParameters", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Returns a list with zero items rather than null, so the __internal entry maps to Bucket
        /// with an empty AttributesMapping. A loop over every entry's attributes runs no iterations
        /// for this one. Indexing item 0 throws ArgumentOutOfRangeException, so code that reads a
        /// first attribute has to check Count before doing so.
        /// </summary>
        static List<CatalogAttributesModel> InternalAttributes => new List<CatalogAttributesModel>
        {
        };  
        /// <summary>
        /// Holds only two attributes, fullName and savedSearches. An empty BrivitroField marks each
        /// of them as not yet linked to a local field.
        /// </summary>
        static List<CatalogAttributesModel> AtlasuserprofileAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "fullName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "savedSearches", BrivitroField="" , AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Identical in names and order to DatasetAttributes, but used by Infrastructure, which
        /// GetModel maps to DatabaseDatasource rather than Table. The attribute set alone therefore
        /// does not show which ObjectType an entry gets.
        /// </summary>
        static List<CatalogAttributesModel> InfrastructureAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };  
        /// <summary>
        /// Path gets the same seven attributes as DataSet, while GetModel maps it to Structure. As
        /// with every list here, the property body runs on each access, so two reads give two
        /// separate lists whose items can be edited independently.
        /// </summary>
        static List<CatalogAttributesModel> PathAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Seven attributes for AtlasGlossaryTerm, led by qualifiedName but without replicatedFrom
        /// or replicatedTo. shortDescription, longDescription and additionalAttributes also appear
        /// in the category and glossary lists, and usage appears in the glossary list too. examples
        /// and abbreviation occur only here.
        /// </summary>
        static List<CatalogAttributesModel> AtlasglossarytermAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "shortDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "longDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "examples", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "abbreviation", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "usage", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "additionalAttributes", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Eight attributes for __ExportImportAuditEntry, which maps to PipelineTask. userName and
        /// operation have the same names as in AtlasauditentryAttributes, but the timing fields
        /// here are operationStartTime and operationEndTime rather than startTime and endTime.
        /// Matching on the ExternalAttribute string would therefore not pair them.
        /// </summary>
        static List<CatalogAttributesModel> ExportimportauditentryAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "userName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "operation", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "sourceServerName", BrivitroField="" , AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "targetServerName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "operationParams", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "operationStartTime", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "operationEndTime", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "resultSummary", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Nine attributes, the largest list: inputs and outputs first, then the seven DataSet
        /// attributes in their usual order. Only Process carries inputs and outputs. It maps to
        /// Structure, while ProcessExecution, whose list lacks these two, maps to PipelineTask.
        /// </summary>
        static List<CatalogAttributesModel> ProcessAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Four attributes for __AtlasMetricsStat: metricsId, metrics, collectionTime and
        /// timeToLiveMillis. None of them occurs in another list. The entry maps to Table, like six
        /// other types.
        /// </summary>
        static List<CatalogAttributesModel> AtlasmetricsstatAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "metricsId", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "metrics", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "collectionTime", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "timeToLiveMillis", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Eight attributes for __AtlasAuditEntry. userName also appears in the export-import audit
        /// and ddl lists, and operation appears in the export-import audit list. startTime,
        /// endTime, clientId, params, result and resultCount are found only here, and result is a
        /// different string from resultSummary.
        /// </summary>
        static List<CatalogAttributesModel> AtlasauditentryAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "userName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "operation", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "startTime", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "endTime", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "clientId", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "params", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "result", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "resultCount", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Four attributes for AtlasGlossaryCategory: qualifiedName, shortDescription,
        /// longDescription and additionalAttributes. All four are also in
        /// AtlasglossarytermAttributes, in the same relative order. Unlike the term, this type maps
        /// to DatabaseDatasource.
        /// </summary>
        static List<CatalogAttributesModel> AtlasglossarycategoryAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "shortDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "longDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "additionalAttributes", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Four attributes for AtlasServer. displayName also occurs in the seven-item DataSet-style
        /// lists and fullName in the user profile list, while urls and additionalInfo occur only
        /// here. additionalInfo is a different string from the glossary lists'
        /// additionalAttributes, so the two count as separate attributes by name.
        /// </summary>
        static List<CatalogAttributesModel> AtlasserverAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "fullName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "urls", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "additionalInfo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Same seven names and order as DatasetAttributes. The ProcessExecution entry that uses
        /// this list maps to PipelineTask, the same ObjectType as __ExportImportAuditEntry,
        /// although the two lists share no attribute name.
        /// </summary>
        static List<CatalogAttributesModel> ProcessexecutionAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Seven attributes for ddl: queryText, execTime, userName and serviceType, followed by the
        /// three of ReferenceableAttributes. queryText, execTime and serviceType appear in no other
        /// list. The attribute serviceType is separate from the ExternalServiceType property that
        /// every CatalogModel entry sets.
        /// </summary>
        static List<CatalogAttributesModel> DdlAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "queryText", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "execTime", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "userName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "serviceType", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
        /// <summary>
        /// Six attributes for AtlasGlossary, the only entry mapped to Pipeline. qualifiedName,
        /// shortDescription, longDescription, usage and additionalAttributes are shared with the
        /// term list, and language appears only here.
        /// </summary>
        static List<CatalogAttributesModel> AtlasglossaryAttributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "shortDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "longDescription", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "language", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "usage", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
            new CatalogAttributesModel { ExternalAttribute = "additionalAttributes", BrivitroField="", AttributeOrigin = CatalogAttributeOriginEnum.External},
        };
    }
}
