/*
 * Describes how three kinds of Azure Cognitive Search objects are set up for catalog import: a
 * service, an index field and an index. GetModel builds one CatalogModel for each kind. Each one
 * gets a fixed external type GUID, an external name, a shared service type string, IsImported set
 * to true, a Brivitro object type and a list of attribute mappings. The mappings come from three
 * static private properties. Each of them builds a new list every time it is read, so calls and
 * instances share no state. The class has no fields or constructor logic, so no call has to come
 * first.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with no state of its own. Every member builds its result
    /// from literals, so separate instances return equal data.
    /// </summary>
    class AzureCognitiveSearchModel : ICatalogServiceModel
    {
        #region Properties

        /// <summary>
        /// The getter has no backing field. It returns string.Empty on every read and has no
        /// setter, so callers cannot change the value through this class.
        /// </summary>
        public string MainObjectTypeCode { get { return string.Empty; } }

        #endregion

        /// <summary>
        /// Builds a new list of three new CatalogModel objects on each call. A caller that edits
        /// the returned list or its models does not change what the next call returns. Each entry
        /// links an external type, given by its GUID and ExternalName, to the Brivitro ObjectType
        /// it is imported as and to its attribute list.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // This is the service entry, imported as ObjectType.AzureCognitiveSearchService.
            // ExternalServiceType has the same literal in all three entries. The entries differ
            // only in ExternalTypeGuid, ExternalName, AttributesMapping and ObjectTypeValue.
            CatalogModel AzureCognitiveSearchService = new CatalogModel()
            {
                ExternalTypeGuid = "d7b5e417-6ba2-2e9e-cb55-7164629d6946",
                ExternalName = "azure_cognitive_search_service",
                ExternalServiceType = "Azure Cognitive Search",
                IsImported = true,
                AttributesMapping = AzureCognitiveSearchServiceattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureCognitiveSearchService
            };
            // This is the index field entry, imported as
            // ObjectType.DataVirtualizationPackageColumn. Its attribute list is the longest of the
            // three at 15 names. It adds data_type and the per-field flags (facetable, filterable,
            // key, retrievable, searchable, sortable) to the names that all three lists share.
            CatalogModel AzureCognitiveSearchIndexField = new CatalogModel()
            {
                ExternalTypeGuid = "e498b747-6987-4d1f-e46a-5e7d6cd751e1",
                ExternalName = "azure_cognitive_search_index_field",
                ExternalServiceType = "Azure Cognitive Search",
                IsImported = true,
                AttributesMapping = AzureCognitiveSearchIndexFieldattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataVirtualizationPackageColumn
            };
            // This is the index entry, imported as ObjectType.SearchIndex. Its 8 attributes are
            // exactly the names that all three lists share. It has no names of its own.
            CatalogModel AzureCognitiveSearchIndex = new CatalogModel()
            {
                ExternalTypeGuid = "b66c730a-965c-9393-d078-4ea40b3a95ce",
                ExternalName = "azure_cognitive_search_index",
                ExternalServiceType = "Azure Cognitive Search",
                IsImported = true,
                AttributesMapping = AzureCognitiveSearchIndexattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SearchIndex
            };
            // The list order is service, index field, index, which is the order the locals are
            // declared in. Each attribute property was read once in the initialisers above, so the
            // three mapping lists are separate objects.
            return new List<CatalogModel>() { AzureCognitiveSearchService, AzureCognitiveSearchIndexField, AzureCognitiveSearchIndex };
        }



        #region Attributes

        /// <summary>
        /// Attribute mappings for the service entry. It has 12 names: the eight shared ones plus
        /// createTime, location, resourceGroupName and subscriptionId.
        /// </summary>
        static private List<CatalogAttributesModel> AzureCognitiveSearchServiceattributes
        {
            // This is a getter, not a stored field, so each read creates a new list and new
            // CatalogAttributesModel objects. If a caller changes one CatalogModel's mappings, no
            // other CatalogModel and no later GetModel result is affected.
            get
            {
                // Every entry uses the same two settings: BrivitroField is set to "" and
                // AttributeOrigin is RepositoryObjectAttribute. Only ExternalAttribute differs, so
                // adding a name means copying one block and changing that one string.
                return new List<CatalogAttributesModel>()
                {
                    new CatalogAttributesModel()
                    {
                        // The names are in alphabetical order and keep their exact case, for
                        // example createTime and qualifiedName in camelCase. Keeping the order
                        // makes it easy to check that a new name is not a duplicate.
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "location",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "resourceGroupName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "subscriptionId",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                };
            }
        }

        /// <summary>
        /// Attribute mappings for the index field entry. It has 15 names: the eight shared ones,
        /// data_type and the six search flags. Like the other two properties, it builds a new list
        /// each time it is read.
        /// </summary>
        static private List<CatalogAttributesModel> AzureCognitiveSearchIndexFieldattributes
        {
            // Each read allocates a new list. Two CatalogModel objects built from separate reads
            // never share mapping objects.
            get
            {
                // The entries repeat the same BrivitroField and AttributeOrigin settings as the
                // service list. Only the ExternalAttribute strings differ.
                return new List<CatalogAttributesModel>()
                {
                    new CatalogAttributesModel()
                    {
                        // data_type is the only name in this file written in snake_case. The other
                        // names are camelCase or single lower-case words, and each one is stored
                        // exactly as written.
                        ExternalAttribute = "data_type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "facetable",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "filterable",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "key",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "retrievable",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "searchable",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "sortable",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                };
            }
        }

        /// <summary>
        /// Attribute mappings for the index entry. It has only the 8 names that all three lists
        /// share, so it is the shortest list.
        /// </summary>
        static private List<CatalogAttributesModel> AzureCognitiveSearchIndexattributes
        {
            // The getter builds a new list on every read, the same way as the other two attribute
            // properties.
            get
            {
                // All eight entries set BrivitroField to "" and AttributeOrigin to
                // RepositoryObjectAttribute. Only ExternalAttribute changes from one entry to the
                // next.
                return new List<CatalogAttributesModel>()
                {
                   new CatalogAttributesModel()
                    {
                        // The names are in alphabetical order, as in the other two lists. The same
                        // eight names appear in the service and index field lists with identical
                        // spelling and case.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                     new CatalogAttributesModel()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                    new CatalogAttributesModel()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.RepositoryObjectAttribute
                    },
                };
            }
        }
        #endregion

        
    }
}
