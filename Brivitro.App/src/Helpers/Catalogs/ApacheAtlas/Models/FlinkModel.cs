/*
 * Describes two external catalog entity types of the "flink" service, one application type and one
 * process type, as CatalogModel entries that can be read through ICatalogServiceModel. GetModel
 * builds both entries and gives each the attribute list from its own static property. The two
 * attribute lists hold the same sixteen external attribute names in the same order, and none of
 * them is mapped to a Brivitro field. Nothing is cached: every call to GetModel, and every read of
 * either attribute property, creates new lists and objects. A caller can therefore change what it
 * receives without affecting later calls.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// The class keeps no instance state, and every member reads only literals, so any number of
    /// instances behave the same.
    /// </summary>
    internal class FlinkModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same empty string on every read; unlike the entries built in GetModel, this
        /// property names no type code of its own.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// The returned list always holds two entries, the application entry first and the process
        /// entry second. Both share ExternalServiceType "flink" and IsImported true. They differ
        /// only in guid, external name, attribute list and ObjectTypeValue, which is Application
        /// for the first entry and Process for the second.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // A new list is built on each call. Each AttributesMapping assignment below reads a
            // property whose getter builds its own list, so two calls never share a CatalogModel
            // or an attribute entry.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The guid and ExternalName literals are written directly into each entry,
                    // with no shared constant. Editing them here leaves the process entry
                    // unchanged, and the same holds the other way round.
                    ExternalTypeGuid = "5197f33c-24a9-5bd4-5a0f-67c9241d1bc8",
                    ExternalName = "flink_application",
                    ExternalServiceType = "flink",
                    IsImported = true,
                    AttributesMapping = FlinkApplicationattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Application
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "37ce65a9-2221-ba3a-5162-d61359200263",
                    ExternalName = "flink_process",
                    ExternalServiceType = "flink",
                    IsImported = true,
                    AttributesMapping = FlinkProcessattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
                }
            };
        }

        /// <summary>
        /// Expression-bodied, so the list and its sixteen entries are built anew on every read
        /// rather than stored once. The entries are ordered alphabetically by ExternalAttribute,
        /// ignoring case, from conf to userDescription. To add an attribute for both types, add it
        /// here and in FlinkProcessattributes, because nothing links the two lists.
        /// </summary>
        static List<CatalogAttributesModel> FlinkApplicationattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // An empty BrivitroField leaves this external attribute with no target field in
                // this model. Every entry here keeps BrivitroField empty and marks its origin as
                // ExternalAttribute.
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "endTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "id",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "startTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
        };
        /// <summary>
        /// Holds exactly the same sixteen entries as FlinkApplicationattributes, in the same order,
        /// but as a separate list built on each read. Mapping or adding an attribute here changes
        /// only the process type. Removing one here leaves the application type's copy in place.
        /// </summary>
        static List<CatalogAttributesModel> FlinkProcessattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // As in the application list, this entry and every entry after it keep
                // BrivitroField empty and use ExternalAttribute as the origin. Giving this entry a
                // field name affects only entries whose ObjectTypeValue is Process.
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "endTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "id",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "startTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute
            },
        };
    }
}
