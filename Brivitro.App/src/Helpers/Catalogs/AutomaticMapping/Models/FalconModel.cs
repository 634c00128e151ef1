/*
 * Describes the catalog types of the "falcon" service as data. GetModel returns five CatalogModel
 * entries, one per falcon type, and each one takes its AttributesMapping from a static property
 * that builds that type's attribute list. Nothing is cached or shared: every call builds new
 * objects from the literals here, so one caller's changes never reach another. Every entry is
 * marked imported and tagged "falcon", and every attribute starts with no field and no origin. The
 * static import of CatalogAttributeOrigin is what lets CatalogAttributeOriginEnum be written
 * without qualification further down.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models;

/// <summary>
/// The class has no fields and no constructor, and every member is an expression over literals, so
/// an instance holds no state and any two instances give equal results.
/// </summary>
internal class FalconModel : ICatalogServiceModel
{
    /// <summary>
    /// Returns "falcon_cluster", the same string as the ExternalName of the fourth entry in
    /// GetModel, which is the entry typed as Server with FalconClusterAttributes. Changing this
    /// string or that ExternalName on its own breaks the match between the two.
    /// </summary>
    public string MainObjectTypeCode => "falcon_cluster";

    /// <summary>
    /// Builds the list again on every call, with its entries in a fixed order: feed replication,
    /// feed creation, feed, cluster, process. Each AttributesMapping value is read from an
    /// expression-bodied property that also allocates a new list on each read. A caller that edits
    /// a returned model or its attributes therefore never changes what the next call returns.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // The collection expression targets List<CatalogModel>, so it allocates a new List whose
        // element order is exactly the order written below. The ExternalServiceType and IsImported
        // values are the same for all five entries, so a new falcon type added here should copy
        // both.
        return
        [
            new CatalogModel
            {
                // The five GUID literals in this list all differ from one another, and so do the
                // five ExternalName values. ObjectTypeValue differs by entry:
                // falcon_feed_replication and falcon_feed_creation are Job, falcon_feed is Entity,
                // falcon_cluster is Server and falcon_process is Process.
                ExternalTypeGuid = "35ce01ec-ff2c-4779-84c1-cf70e0d459f9",
                ExternalName = "falcon_feed_replication",
                ExternalServiceType = "falcon",
                IsImported = true,
                AttributesMapping = FalconFeedReplicationAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Job,
            },
            new CatalogModel
            {
                ExternalTypeGuid = "b4a488db-38f4-4260-b139-349b8fc1c7a4",
                ExternalName = "falcon_feed_creation",
                ExternalServiceType = "falcon",
                IsImported = true,
                AttributesMapping = FalconFeedCreationAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Job,
            },
            new CatalogModel
            {
                ExternalTypeGuid = "c9ac8f6e-6d5a-4569-b167-1d8243cdcc27",
                ExternalName = "falcon_feed",
                ExternalServiceType = "falcon",
                IsImported = true,
                AttributesMapping = FalconFeedAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Entity,
            },
            new CatalogModel
            {
                ExternalTypeGuid = "c3ed0341-f584-45ff-96ac-6f4e6cec0204",
                ExternalName = "falcon_cluster",
                ExternalServiceType = "falcon",
                IsImported = true,
                AttributesMapping = FalconClusterAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Server,
            },
            new CatalogModel
            {
                ExternalTypeGuid = "f2014659-d8d3-4b3b-913c-c5676679fbdf",
                ExternalName = "falcon_process",
                ExternalServiceType = "falcon",
                IsImported = true,
                AttributesMapping = FalconProcessAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process,
            },
        ];
    }

    /// <summary>
    /// The property is expression-bodied, so each read creates nine new attribute objects instead
    /// of returning one stored list. Its names match FalconFeedCreationAttributes item for item and
    /// in the same order. The two are still separate properties, so an edit to one leaves the other
    /// unchanged.
    /// </summary>
    private static List<CatalogAttributesModel> FalconFeedReplicationAttributes =>
    [
        new CatalogAttributesModel
        {
            // Every attribute in this file pairs an empty BrivitroField with
            // CatalogAttributeOriginEnum.None, which marks it as unmapped. Keep the two in step:
            // setting a field without an origin, or an origin without a field, breaks that
            // pairing. The ExternalAttribute strings are the falcon attribute names and are kept
            // exactly as written.
            ExternalAttribute = "inputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "outputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
    ];

    /// <summary>
    /// Holds nine attributes. The last seven, description through replicatedTo, end every one of
    /// the five lists in the same order. An attribute meant for every falcon type must therefore be
    /// added to all five lists, because no shared list exists to hold it.
    /// </summary>
    private static List<CatalogAttributesModel> FalconFeedCreationAttributes =>
    [
        new CatalogAttributesModel
        {
            // Follows the same unmapped pattern as the replication list. The inputs and outputs
            // names here appear again in FalconProcessAttributes, but not in the feed or cluster
            // lists.
            ExternalAttribute = "inputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "outputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
    ];

    /// <summary>
    /// Holds ten attributes: frequency, groups and tags, then the shared seven. Unlike the two job
    /// lists it has no inputs or outputs. Of all five lists, only this one contains groups.
    /// </summary>
    private static List<CatalogAttributesModel> FalconFeedAttributes =>
    [
        new CatalogAttributesModel
        {
            // The frequency name appears again in FalconProcessAttributes. Like every other item
            // here, it has an empty BrivitroField with the None origin.
            ExternalAttribute = "frequency",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "groups",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "tags",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
    ];

    /// <summary>
    /// Holds nine attributes: colo and tags, then the shared seven. GetModel gives this list to the
    /// falcon_cluster entry, which is the entry that MainObjectTypeCode names.
    /// </summary>
    private static List<CatalogAttributesModel> FalconClusterAttributes =>
    [
        new CatalogAttributesModel
        {
            // The colo name appears in this list and in no other. The tags item after it is shared
            // with the feed and process lists.
            ExternalAttribute = "colo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "tags",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
    ];

    /// <summary>
    /// The largest list, with thirteen attributes: frequency, tags, pipelines, workflow-properties,
    /// inputs and outputs, then the shared seven. It holds the inputs and outputs of the two job
    /// lists plus the frequency and tags of the feed list, but not groups or colo.
    /// </summary>
    private static List<CatalogAttributesModel> FalconProcessAttributes =>
    [
        new CatalogAttributesModel
        {
            // The pipelines and workflow-properties names that follow appear in no other list.
            // Among all the names in the five lists, workflow-properties is the only one written
            // with a hyphen instead of camelCase.
            ExternalAttribute = "frequency",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "tags",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "pipelines",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "workflow-properties",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "inputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "outputs",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.None,
        },
    ];
}
