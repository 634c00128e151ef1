/*
 * Describes how five kinds of entity from the Purview Business catalog service are brought into
 * Brivitro. GetModel returns one CatalogModel per external type, and each one carries a fixed type
 * GUID, an external name, the Brivitro object type it becomes and a list of attribute mappings.
 * The mapping lists come from private static properties. Each pair in a list names an external
 * attribute, the Brivitro field it feeds, and a Business origin. Nothing here reads or writes
 * catalog data, and no state is shared between calls, because every call builds new lists and
 * objects.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel, the same contract as PurviewCoreModel below, so callers can
    /// get this service's types and mappings through the interface.
    /// </summary>
    internal class PurviewBusinessModel : ICatalogServiceModel
    {
        /// <summary>
        /// Always returns string.Empty rather than one of the type codes listed below, so comparing
        /// it with any ExternalName or ExternalTypeGuid in GetModel matches none of the five
        /// entries.
        /// </summary>
        public string MainObjectTypeCode { get { return string.Empty; } }
        /// <summary>
        /// Builds a fresh list on every call through a collection expression, so a caller may add,
        /// remove or edit entries without affecting later calls. The order is fixed (DataDomain,
        /// BusinessProcess, Product, ApplicationService, System), and any caller that indexes into
        /// the result depends on it.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            return
            [
                new CatalogModel
                {
                    // Each entry pairs its own GUID with a distinct ExternalName and its own
                    // mapping list, while ExternalServiceType is "Purview Business" and IsImported
                    // is true in all five. The object types differ: DataDomain and
                    // ApplicationService become Procedure, BusinessProcess becomes
                    // StoredProcedure, and Product and System become Table.
                    ExternalTypeGuid = "374de410-e7ca-fd0b-530b-2c346dfc3007",
                    ExternalName = "Purview_DataDomain",
                    ExternalServiceType = "Purview Business",
                    IsImported = true,
                    AttributesMapping = PurviewDatadomainattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "350ddf9c-0783-0ae2-9379-3c46bceff5fb",
                    ExternalName = "Purview_BusinessProcess",
                    ExternalServiceType = "Purview Business",
                    IsImported = true,
                    AttributesMapping = PurviewBusinessprocessattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6c182cd4-d15a-b13c-da7e-43bdff55b869",
                    ExternalName = "Purview_Product",
                    ExternalServiceType = "Purview Business",
                    IsImported = true,
                    AttributesMapping = PurviewProductattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c8eb8d6d-288a-1b39-7b35-ee748a0e3c7e",
                    ExternalName = "Purview_ApplicationService",
                    ExternalServiceType = "Purview Business",
                    IsImported = true,
                    AttributesMapping = PurviewApplicationserviceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3147be94-6a35-b81a-e5a5-47ab022e5a43",
                    ExternalName = "Purview_System",
                    ExternalServiceType = "Purview Business",
                    IsImported = true,
                    AttributesMapping = PurviewSystemattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
                },
            ];
        }

        /// <summary>
        /// Mapping for Purview_DataDomain, with five pairs. It sends description, name and
        /// qualifiedName to the table description, name and schema-name options, and sends
        /// replicatedFrom and replicatedTo to the system-to-DataEntities association source and
        /// target.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewDatadomainattributes
        {
            // A getter with a body instead of a stored field, so each read allocates new
            // CatalogAttributesModel objects; GetModel reads it once per call.
            get
            {
                return
                [
                    new CatalogAttributesModel
                    {
                        // AttributeOrigin is Business on every mapping in this file, so no pair
                        // here is tagged with any other origin.
                        ExternalAttribute = "description",
                        BrivitroField = CatalogModelHelper.PropertyTableDescriptionOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = CatalogModelHelper.PropertyTableNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = CatalogModelHelper.PropertyTableSchemaNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = nameof(CatalogModelHelper.AssociationSource__system_to__DataEntities),
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = CatalogModelHelper.AssociationTarget__system_to__DataEntities,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                ];
            }
        }
        /// <summary>
        /// Mapping for Purview_BusinessProcess, with six pairs. Description, name and qualifiedName
        /// go to the procedure description, name and schema-name options, and replicatedFrom and
        /// replicatedTo go to the system-to-CatalogArtifacts association source and target. It is
        /// the only list in this file with a sixth pair, which sends status to the procedure status
        /// option.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewBusinessprocessattributes
        {
            // Like every mapping getter here, it rebuilds its list on each read, so edits a caller
            // makes to one returned list never reach the next one.
            get
            {
                return
                [
                    new CatalogAttributesModel
                    {
                        // The first five external attribute names are the same in every list in
                        // this file; only the Brivitro fields they feed differ between the
                        // table-style and procedure-style lists.
                        ExternalAttribute = "description",
                        BrivitroField = CatalogModelHelper.PropertyProcedureDescriptionOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = CatalogModelHelper.PropertyProcedureNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = CatalogModelHelper.PropertyProcedureSchemaNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = nameof(CatalogModelHelper.AssociationSource__system_to__CatalogArtifacts),
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = CatalogModelHelper.AssociationTarget__system_to__CatalogArtifacts,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = CatalogModelHelper.PropertyProcedureStatusOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                ];
            }
        }
        /// <summary>
        /// Mapping for Purview_Product. Its five pairs are identical to those of
        /// Purview_DataDomain: table options for description, name and qualifiedName, and the
        /// DataEntities association for the two replication attributes.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewProductattributes
        {
            get
            {
                // A separate copy rather than a reference to the DataDomain list, so a change
                // meant for every table-style type has to be repeated in DataDomain, Product and
                // System.
                return
                [
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = CatalogModelHelper.PropertyTableDescriptionOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = CatalogModelHelper.PropertyTableNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = CatalogModelHelper.PropertyTableSchemaNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = nameof(CatalogModelHelper.AssociationSource__system_to__DataEntities),
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = CatalogModelHelper.AssociationTarget__system_to__DataEntities,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                ];
            }
        }
        /// <summary>
        /// Mapping for Purview_ApplicationService. It has the same five pairs as
        /// Purview_BusinessProcess, with procedure options and the CatalogArtifacts association,
        /// but no status mapping.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewApplicationserviceattributes
        {
            get
            {
                // A separate copy of the BusinessProcess pairs, so adding status here, or changing
                // the shared pairs, means editing this list and the BusinessProcess list one by
                // one.
                return
                [
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = CatalogModelHelper.PropertyProcedureDescriptionOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = CatalogModelHelper.PropertyProcedureNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = CatalogModelHelper.PropertyProcedureSchemaNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = nameof(CatalogModelHelper.AssociationSource__system_to__CatalogArtifacts),
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = CatalogModelHelper.AssociationTarget__system_to__CatalogArtifacts,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                ];
            }
        }
        /// <summary>
        /// Mapping for Purview_System. Its five pairs are identical to those of DataDomain and
        /// Product, feeding the table options and the system-to-DataEntities association.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewSystemattributes
        {
            get
            {
                return
                [
                    new CatalogAttributesModel
                    {
                        // The three table-style lists are built independently, so editing one
                        // leaves the other two unchanged.
                        ExternalAttribute = "description",
                        BrivitroField = CatalogModelHelper.PropertyTableDescriptionOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = CatalogModelHelper.PropertyTableNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = CatalogModelHelper.PropertyTableSchemaNameOptionName,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = nameof(CatalogModelHelper.AssociationSource__system_to__DataEntities),
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = CatalogModelHelper.AssociationTarget__system_to__DataEntities,
                        AttributeOrigin = CatalogAttributeOriginEnum.Business,
                    },
                ];
            }
        }
    }
}
