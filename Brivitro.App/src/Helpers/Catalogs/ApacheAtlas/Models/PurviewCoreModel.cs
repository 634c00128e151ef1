/*
 * Describes how the single Purview Core asset type is brought into Brivitro. GetModel returns one
 * CatalogModel with a fixed type GUID, the name Purview_Asset, the Table object type and the
 * mapping built by PurviewAssetattributes. Every call builds new lists, so no state is shared
 * between callers.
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
    /// Implements the same ICatalogServiceModel contract as PurviewBusinessModel, but lists only
    /// one type, under the service label "Purview Core".
    /// </summary>
    internal class PurviewCoreModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns string.Empty, as PurviewBusinessModel does, which matches neither the GUID nor
        /// the name of the single entry below.
        /// </summary>
        public string MainObjectTypeCode { get { return string.Empty; } }
        /// <summary>
        /// Returns a new one-element list on every call, so callers can change it freely.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            return
            [
                new CatalogModel
                {
                    ExternalTypeGuid = "9a658809-e4f9-1fe0-6e84-e7806d45c17a",
                    ExternalName = "Purview_Asset",
                    ExternalServiceType = "Purview Core",
                    IsImported = true,
                    AttributesMapping = PurviewAssetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
                },
            ];
        }

        /// <summary>
        /// Five pairs with the same external attribute names, Brivitro fields and Business origin
        /// as the Purview Business table-style lists (DataDomain, Product, System). It is a
        /// separate copy, so edits here do not carry over to those lists, and edits there do not
        /// reach this one.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewAssetattributes
        {
            get
            {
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
    }
}
