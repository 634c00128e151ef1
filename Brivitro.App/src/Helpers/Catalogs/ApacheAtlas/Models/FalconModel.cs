/*
 * Supplies a fixed description of five Falcon catalog types. GetModel returns one CatalogModel per
 * type, and each pairs an external type name and identifier with an object type value and a list
 * of attribute mappings. The five attribute lists live in private static expression-bodied
 * properties, and GetModel reads each one once. Because those properties build their lists on
 * every read, each call produces entirely new objects, and nothing is cached or shared between
 * calls or callers. The class takes no input and keeps no state. It answers the
 * ICatalogServiceModel contract with literals only.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Has no fields, and both interface members return values built from literals. Instances are
    /// therefore interchangeable, and any number may be created without affecting one another.
    /// </summary>
    internal class FalconModel : ICatalogServiceModel
    {
        /// <summary>
        /// Yields the same empty string on every read. Nothing in this class reads it, so a change
        /// here affects only code that reaches it through the interface.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;
        /// <summary>
        /// Builds a fresh list on every call. Because the attribute properties it reads are
        /// expression-bodied, one call allocates 5 CatalogModel objects and 12 + 11 + 16 + 12 + 10
        /// = 61 CatalogAttributesModel objects. A caller that edits the result, for example by
        /// clearing one entry's AttributesMapping, leaves the next call's result untouched.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Entries come out in the order falcon_feed_creation, falcon_feed, falcon_process,
            // falcon_feed_replication, falcon_cluster. All five set ExternalServiceType to
            // "falcon" and IsImported to true. Each ExternalTypeGuid differs from the other four,
            // so the identifier alone tells the entries apart. Nothing here sorts or deduplicates,
            // so an added entry appears exactly where it is written.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The type identifiers are opaque string literals, not parsed Guid values.
                    // Nothing here validates them, so a mistyped identifier still compiles and
                    // only shows up where it is used. When editing, keep each identifier together
                    // with its ExternalName and the mapping property that follows it.
                    ExternalTypeGuid = "c0d95963-5faf-8463-c5d6-3f1a26952b97",
                    ExternalName = "falcon_feed_creation",
                    ExternalServiceType = "falcon",
                    IsImported = true,
                    AttributesMapping = FalconFeedCreationattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FalconFeedCreation

                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4b3d90b9-7474-3e33-dbb6-d0b6c9e1e236",
                    ExternalName = "falcon_feed",
                    ExternalServiceType = "falcon",
                    IsImported = true,
                    AttributesMapping = FalconFeedattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FalconFeed

                },
                new CatalogModel
                {
                    ExternalTypeGuid = "bfa7721b-8c11-6069-c09b-939249ef21c2",
                    ExternalName = "falcon_process",
                    ExternalServiceType = "falcon",
                    IsImported = true,
                    AttributesMapping = FalconProcessattributes,                    
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FalconProcess

                },
                new CatalogModel
                {
                    ExternalTypeGuid = "19a06918-486f-4c55-d401-400221d517b2",
                    ExternalName = "falcon_feed_replication",
                    ExternalServiceType = "falcon",
                    IsImported = true,
                    AttributesMapping = FalconFeedReplicationattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FalconFeedCreation

                },
                new CatalogModel
                {
                    ExternalTypeGuid = "79055bc7-a278-efb2-4804-78789ee4279a",
                    ExternalName = "falcon_cluster",
                    ExternalServiceType = "falcon",
                    IsImported = true,
                    AttributesMapping = FalconClusterattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FalconCluster

                }
               


            };
        }
        /// <summary>
        /// Twelve mappings for falcon_feed_creation. Eight names appear in every list in this
        /// class: description, displayName, name, owner, qualifiedName, replicatedFrom,
        /// replicatedTo and userDescription. This list adds errorMessage, inputs, outputs and
        /// status. Its names and order match FalconFeedReplicationattributes entry for entry, but
        /// the two are separate properties, so an edit to one is not carried over to the other.
        /// </summary>
        private static List<CatalogAttributesModel> FalconFeedCreationattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // ExternalAttribute must match the attribute name exactly as the catalog
                    // spells it, including case. Every entry in this list leaves BrivitroField
                    // empty and uses the OFFICIAL origin.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "displayName",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "errorMessage",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "inputs",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "name",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "outputs",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "owner",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "qualifiedName",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedFrom",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedTo",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "status",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "userDescription",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                }
            };
        /// <summary>
        /// Eleven mappings for falcon_feed. Beyond the eight names common to all lists, it carries
        /// frequency, groups and tags. Unlike the creation and replication lists, it has no
        /// errorMessage, inputs, outputs or status. Each read of this property yields a new list
        /// holding new items.
        /// </summary>
        private static List<CatalogAttributesModel> FalconFeedattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // As in the creation list, every BrivitroField here is empty and every origin
                    // is OFFICIAL. Entries are kept in alphabetical order by attribute name,
                    // ignoring case, but nothing in this class depends on that order.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "displayName",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "frequency",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "groups",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "name",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "owner",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "qualifiedName",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedFrom",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedTo",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "tags",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "userDescription",
                   BrivitroField = "",
                   AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                }
            };
        /// <summary>
        /// Sixteen mappings for falcon_process, the largest list. It holds the eight common names
        /// plus errorMessage, frequency, inputs, outputs, status and tags, which is every name from
        /// the creation and feed lists except groups. It then adds pipelines and
        /// workflow-properties, which appear in no other list.
        /// </summary>
        private static List<CatalogAttributesModel> FalconProcessattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // The last entry, workflow-properties, is the only hyphenated name in the
                    // file. Because each ExternalAttribute has to match the catalog's spelling
                    // exactly, it must not be rewritten into camel case like its neighbours. Every
                    // other entry keeps the empty BrivitroField and OFFICIAL origin seen in the
                    // other lists.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "displayName",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "errorMessage",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "frequency",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "inputs",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "name",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "outputs",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "owner",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "pipelines",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "qualifiedName",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedFrom",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedTo",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "status",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "tags",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "userDescription",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "workflow-properties",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                }
            };
        /// <summary>
        /// Twelve mappings for falcon_feed_replication, identical to FalconFeedCreationattributes
        /// in names, order, empty BrivitroField and OFFICIAL origin. GetModel reads this property,
        /// not the creation one, for the replication entry, so the two lists can be changed
        /// independently.
        /// </summary>
        private static List<CatalogAttributesModel> FalconFeedReplicationattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // Compared with the process list, this one has no frequency, pipelines, tags
                    // or workflow-properties. Compared with the feed list, it adds errorMessage,
                    // inputs, outputs and status and drops frequency, groups and tags.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "displayName",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "errorMessage",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "inputs",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "name",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "outputs",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "owner",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "qualifiedName",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedFrom",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedTo",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "status",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "userDescription",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                }
            };
        /// <summary>
        /// Ten mappings for falcon_cluster, the smallest list. It holds the eight common names plus
        /// colo and tags, with no errorMessage, status, inputs, outputs or frequency.
        /// </summary>
        private static List<CatalogAttributesModel> FalconClusterattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // colo appears in this list only, and it sorts first alphabetically. The
                    // remaining entries follow the same empty-field, OFFICIAL-origin pattern as
                    // every other list in this class.
                    ExternalAttribute = "colo",
                    BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "displayName",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "name",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "owner",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "qualifiedName",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedFrom",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "replicatedTo",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "tags",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                },
                new CatalogAttributesModel
                {
                   ExternalAttribute = "userDescription",
                   BrivitroField = "",
                    AttributeOrigin =  CatalogAttributeOriginEnum.OFFICIAL
                }


            };
    }
}
