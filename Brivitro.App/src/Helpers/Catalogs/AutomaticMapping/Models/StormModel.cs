/*
 * Describes four storm entity types as a fixed catalog. GetModel returns one CatalogModel each for
 * node, spout, bolt and topology, all with service type "storm" and IsImported set to true, and
 * attaches an attribute list read from a matching private property. Spout and topology both map to
 * ObjectType.Process, so ObjectTypeValue alone does not tell them apart; ExternalTypeGuid and
 * ExternalName do. The attribute properties are expression-bodied and rebuild their lists on every
 * read, and the class keeps no state.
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
    /// Holds no fields, so nothing needs to be set up before GetModel is called. Every instance
    /// returns equal but separate data.
    /// </summary>
    class StormModel : ICatalogServiceModel
    {
        /// <summary>
        /// A constant read that does not depend on any of the four entries, so adding or removing
        /// an entry in GetModel leaves it unchanged.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// The order is node, spout, bolt, topology. Each entry reads its attribute property once,
        /// so every CatalogModel gets its own list that no other entry and no later call shares.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The comma after the last entry is allowed in C# collection initializers and adds
            // nothing; a fifth entry can be appended after it without touching the others.
            return new()
            {
                new()
                {
                    // Node maps to Job and bolt to Procedure, while spout and topology share
                    // Process. Each entry sets its own ObjectTypeValue, so changing one of the two
                    // Process entries leaves the other as it is.
                    ExternalTypeGuid ="96e6d24b-91fa-438b-bd6b-7e80b73729d3",
                    ExternalName = "storm_node",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormNodeAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Job
                },
                new()
                {
                    ExternalTypeGuid ="6dba3ffe-8dc7-49e3-b746-61fcbcd091dc",
                    ExternalName = "storm_spout",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormSpoutAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
                },
                new()
                {
                    ExternalTypeGuid ="d2cbf646-5e08-49fb-95eb-744e61757038",
                    ExternalName = "storm_bolt",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormBoltAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
                },
                new()
                {
                    ExternalTypeGuid ="8e2aa56a-76cf-4dd6-acfa-40479e7e5e8d",
                    ExternalName = "storm_topology",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormTopologyAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
                },
            };
        }

        /// <summary>
        /// Three entries: description, driverClass and conf. The spout and bolt lists end with
        /// these same three names in the same order. Each of those entries is its own object, so a
        /// change here is not seen by the other lists and must be copied to keep them matching.
        /// </summary>
        private static List<CatalogAttributesModel> StormNodeAttributes =>
            new()
            {
                new()
                {
                    // All Storm attributes use the same BrivitroField and the origin Other. Only
                    // ExternalAttribute tells one entry from another.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "driverClass",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "conf",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                }
            };

        /// <summary>
        /// Spout list: outputs followed by the three names of the node list, four entries in all.
        /// </summary>
        private static List<CatalogAttributesModel> StormSpoutAttributes =>
            new()
            {
                new()
                {
                    // The spout carries outputs but no inputs; the bolt and topology lists are the
                    // ones that carry both.
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "driverClass",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "conf",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                }
            };

        /// <summary>
        /// Bolt list: inputs and outputs, then the three names of the node list, five entries in
        /// all.
        /// </summary>
        private static List<CatalogAttributesModel> StormBoltAttributes =>
            new()
            {
                new()
                {
                    // Inputs comes before outputs here, in the topology list and in the Sqoop
                    // process list, so the shared names keep one order across these lists.
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "driverClass",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "conf",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                }
            };

        /// <summary>
        /// Fourteen entries for the topology. Five topology names, id, startTime, endTime, conf and
        /// clusterName, come first, then inputs and outputs, then the seven common names
        /// description through replicatedTo that also close both Sqoop lists. Here conf sits before
        /// inputs, not at the end as in the node, spout and bolt lists.
        /// </summary>
        private static List<CatalogAttributesModel> StormTopologyAttributes =>
            new()
            {
                new()
                {
                    // The entries form a plain name list with no lookup or validation. A duplicate
                    // or misspelled ExternalAttribute would reach the caller of GetModel
                    // unchanged.
                    ExternalAttribute = "id",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "startTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "endTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "conf",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "clusterName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                }
            };
    }
}
