/*
 * Declares the catalog type mappings for the "storm" external service. GetModel builds four
 * CatalogModel entries, and each entry pairs an external type name and a type GUID with a local
 * object type and a list of external attributes. The attribute lists come from private static
 * expression-bodied properties, so every access, and therefore every GetModel call, constructs new
 * list and item instances rather than sharing a cached list. No state is kept between calls and no
 * call order is required. Callers receive the entries in the order bolt, topology, spout, node.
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
    /// Implements ICatalogServiceModel through two members, a fixed type code and the GetModel
    /// list, and has no fields or constructor arguments.
    /// </summary>
    internal class StormModel : ICatalogServiceModel
    {
        /// <summary>
        /// Fixed for this model and independent of the entries GetModel returns; none of the four
        /// external type names is referenced here.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns a newly allocated list on each call, so a caller may add, remove or edit entries
        /// without affecting later calls. All four entries share ExternalServiceType "storm" and
        /// IsImported true, and differ only by GUID, external name, attribute list and object type.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Entries map bolt to Process, topology and spout to Table, and node to Server;
            // changing an ObjectTypeValue changes only the local object type paired with that
            // external name.
            var results = new List<CatalogModel>
            {
                new CatalogModel()
                {
                    // Each ExternalTypeGuid is a fixed literal paired with one ExternalName; keep
                    // each pair together when editing, since nothing in this class derives one
                    // from the other or checks them for uniqueness.
                    ExternalTypeGuid = "d98824de-93db-749b-1bec-511c5d8bc2ba",
                    ExternalName = "storm_bolt",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormBoltattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process,
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "1d895501-3960-a63a-9dee-7cedcf9167bd",
                    ExternalName = "storm_topology",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormTopologyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "00a226dc-c0ce-6f7f-3fc7-619c106979d8",
                    ExternalName = "storm_spout",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormSpoutattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "a2559b57-ca29-627d-3514-f8251cf90647",
                    ExternalName = "storm_node",
                    ExternalServiceType = "storm",
                    IsImported = true,
                    AttributesMapping = StormNodeattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Server
                }
            };
            // The four-element list is returned exactly as built, with no sorting or filtering.
            return results;
        }


        /// <summary>
        /// Six attributes for storm_bolt, which are the five of storm_spout plus "inputs". Because
        /// this property body runs on each access, the list assigned to AttributesMapping is a
        /// separate instance per GetModel call.
        /// </summary>
        private static List<CatalogAttributesModel> StormBoltattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // Items within every list appear in alphabetical order of ExternalAttribute; the
                // lists carry no key or index, so their order is only their sequence in the
                // initializer.
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "driverClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            }
        };

        /// <summary>
        /// Seventeen attributes for storm_topology, the largest list. It is the only one with
        /// identity and run fields such as "id", "qualifiedName", "owner", "startTime", "endTime",
        /// "status" and "errorMessage". It shares "conf", "description", "name", "inputs" and
        /// "outputs" with the bolt list but has no "driverClass". The trailing comma after its last
        /// item is allowed by C# collection initializers.
        /// </summary>
        private static List<CatalogAttributesModel> StormTopologyattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // Every attribute in this file uses CatalogAttributeOriginEnum.Default and the
                // same BrivitroField value. Entries differ only by ExternalAttribute, so a
                // duplicated name within one list would create two identical mappings.
                ExternalAttribute = "clusterName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "endTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "id",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "startTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
        };


        /// <summary>
        /// Five attributes for storm_spout; compared with storm_bolt it leaves out "inputs" but
        /// keeps "outputs".
        /// </summary>
        private static List<CatalogAttributesModel> StormSpoutattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // These first four entries match the whole storm_node list one for one. Editing
                // one list does not change the other, since each list is written out separately.
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "driverClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            }
        };

        /// <summary>
        /// Four attributes for storm_node, the smallest list, with neither "inputs" nor "outputs";
        /// GetModel pairs it with the Server object type.
        /// </summary>
        private static List<CatalogAttributesModel> StormNodeattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // "conf", "description" and "name" appear in all four lists, and "driverClass" in
                // every list except the topology one. Renaming any of them means changing each
                // list where it appears.
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "driverClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
        };
    }
}
