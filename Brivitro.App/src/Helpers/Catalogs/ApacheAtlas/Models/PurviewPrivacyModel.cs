/*
 * Describes three external privacy agent types as import catalog entries, each pairing a fixed
 * ExternalTypeGuid and ExternalName with an object type value and a list of native attribute
 * mappings. It follows the same pattern as the organization model: one list of CatalogModel
 * objects, each filled from a private static expression-bodied property that builds new attribute
 * objects on every read. All three entries share the ExternalServiceType string and the
 * DSRDataAgent object type, so they differ only by GUID, by external name and by the list property
 * they draw from. The three attribute lists hold the same nine names, and nothing is cached
 * between calls.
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
    /// Holds no instance state. Each call to GetModel constructs the whole result again, so two
    /// calls return lists that share no objects.
    /// </summary>
    internal class PurviewPrivacyModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns a constant regardless of the entries built below, matching the organization
        /// model's value.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Entry order is delete agent, generic data agent, export agent. Every entry maps to
        /// SharedObjectTypeEnum.ObjectType.DSRDataAgent, so grouping by ObjectTypeValue puts all
        /// three in one group, and only ExternalTypeGuid or ExternalName picks one out.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // IsImported is true on each of the three entries, as it is in the organization model.
            return new List<CatalogModel>()
            {
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    // GUID literals are used exactly as written. Each entry has its own, and no
                    // two entries across either file repeat one.
                    ExternalTypeGuid = "f115e78b-57e3-ce4c-989a-bad562b5806f",
                    ExternalName = "Purview_Dsr_DeleteDataAgent",
                    ExternalServiceType = "Purview Privacy",
                    IsImported = true,
                    AttributesMapping = PurviewDsrDeletedataagentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DSRDataAgent
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "789cc1f2-f930-18df-7a85-924ff5dff45f",
                    ExternalName = "Purview_Dsr_DataAgent",
                    ExternalServiceType = "Purview Privacy",
                    IsImported = true,
                    AttributesMapping = PurviewDsrDataagentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DSRDataAgent
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "e21deaaf-69ea-853c-e0aa-940cec7bce86",
                    ExternalName = "Purview_Dsr_ExportDataAgent",
                    ExternalServiceType = "Purview Privacy",
                    IsImported = true,
                    AttributesMapping = PurviewDsrExportdataagentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DSRDataAgent
                }
            };
        }

        /// <summary>
        /// Nine native attributes for the delete agent entry: classifierMapping, description,
        /// environmentName, flowName, name, qualifiedName, replicatedFrom, replicatedTo and status,
        /// in alphabetical order. Compared with the organization lists, it adds classifierMapping,
        /// environmentName, flowName and status to the shared five.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewDsrDeletedataagentattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // BrivitroField is empty for every attribute, so none is bound to a named
                    // target field by this mapping.
                    ExternalAttribute = "classifierMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "environmentName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "flowName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };

        /// <summary>
        /// Same nine names in the same order as the delete agent list, but built by its own
        /// property, so editing it changes only the generic data agent entry.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewDsrDataagentattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // First of the nine CatalogAttributesModel objects created each time this
                    // property is read; none of them is reused by another entry.
                    ExternalAttribute = "classifierMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "environmentName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "flowName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };

        /// <summary>
        /// Third list with the identical nine attributes, used only by the export agent entry. Like
        /// the others, each read yields a new List with new items, so a caller's changes are not
        /// seen on the next GetModel call.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewDsrExportdataagentattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // Every attribute in this list, as in the two above, has AttributeOrigin
                    // Native and an empty BrivitroField. The mappings of the three entries
                    // therefore differ only in which property produced them.
                    ExternalAttribute = "classifierMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "environmentName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "flowName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };
    }
}
