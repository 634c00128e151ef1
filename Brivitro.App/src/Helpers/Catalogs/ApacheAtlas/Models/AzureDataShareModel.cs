/*
 * Supplies a fixed description of seven Azure Data Share entity types for the ICatalogServiceModel
 * contract. GetModel builds one CatalogModel per type. Each entry is flagged as imported, tagged
 * with the service name, given a Brivitro object type, and pointed at one of the private static
 * attribute lists below. Those lists are expression-bodied properties, so every read constructs
 * new CatalogAttributesModel objects. Nothing is cached between calls, and callers need no
 * particular call order. Three snapshot types share the same twenty attribute names. The dataset,
 * account, share and subscription types each carry their own set, built on a common core of eight
 * names.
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
    /// Catalog mapping for the seven Azure Data Share types, exposed through ICatalogServiceModel.
    /// All attribute lists set AttributeOrigin to Databases and leave BrivitroField empty, so no
    /// source attribute is bound to a preset field by this class.
    /// </summary>
    class AzureDataShareModel : ICatalogServiceModel
    {
        /// <summary>
        /// The property yields string.Empty on every read. Nothing in this class sets or derives
        /// it, so none of the seven types returned by GetModel is singled out through this value.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Each call allocates a new list and new CatalogModel objects, and each AttributesMapping
        /// read re-runs its property. A caller that edits the result, for example by filling
        /// BrivitroField or removing an entry, changes only its own copy. The next call returns the
        /// unedited defaults again. The entries always come back in this order: sent snapshot, org
        /// dataset, account, share, received snapshot, share subscription, snapshot.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // ObjectTypeValue, not the attribute list, is what separates the three snapshot types.
            // ads_sent_snapshot, ads_received_snapshot and ads_snapshot have identical twenty-name
            // lists but map to OtherView, OtherTable and OtherExternalView. ads_account and
            // ads_share both map to ODBC. ads_share_subscription shares OtherView with the sent
            // snapshot, and ads_org_dataset shares OtherExternalView with ads_snapshot. OtherTable
            // is used by one entry only.
            return new List<CatalogModel>()
            {
                new CatalogModel()
                {
                    // The seven ExternalTypeGuid values are all different, and so are the seven
                    // ExternalName values. Either one tells the entries apart within this list.
                    // ExternalServiceType and IsImported repeat the same literal in all seven
                    // entries, so changing the service label or the import flag means editing
                    // seven places.
                    ExternalTypeGuid = "84e877f8-b146-91d2-239a-f848f2ca615d",
                    ExternalName = "ads_sent_snapshot",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsSentSnapshotattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.OtherView
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "fd01b6d6-185d-ee82-9151-9198b263d772",
                    ExternalName = "ads_org_dataset",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsOrgDatasetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.OtherExternalView
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "0b8a6525-c730-ef84-d22d-ccc7bc046abd",
                    ExternalName = "ads_account",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsAccountattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ODBC
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "ef58d2bf-c08c-8e15-bb0b-ca2e70799c05",
                    ExternalName = "ads_share",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsShareattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ODBC
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "5b1bbddc-f9e7-6480-193f-ad1751a2b6b7",
                    ExternalName = "ads_received_snapshot",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsReceivedSnapshotattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.OtherTable
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "3f66b06b-5a07-6104-495c-a3fffd760fce",
                    ExternalName = "ads_share_subscription",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsShareSubscriptionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.OtherView
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "53738138-49c2-0f89-1c42-cd8f55505ffc",
                    ExternalName = "ads_snapshot",
                    ExternalServiceType = "Azure Data Share",
                    IsImported = true,
                    AttributesMapping = AdsSnapshotattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.OtherExternalView
                },
            };
        }
        /// <summary>
        /// The list holds twenty entries in alphabetical order, matching the lists for the received
        /// snapshot and the plain snapshot name for name. They are three separate properties, so a
        /// name added here does not reach the other two unless each is edited. Because the body
        /// follows =&gt;, two reads return two distinct lists with equal contents, never a shared
        /// instance.
        /// </summary>
        private static List<CatalogAttributesModel> AdsSentSnapshotattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// Every entry in the file has this three-field shape, and ExternalAttribute is the
				// only field whose value differs between entries. CatalogAttributeOriginEnum
				// resolves without a prefix through the using static directive on
				// CatalogAttributeOrigin. Description is one of eight names that appear in all
				// seven lists: description, displayName, name, owner, qualifiedName,
				// replicatedFrom, replicatedTo and userDescription.
				ExternalAttribute = "description",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "errorMessage",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "inputs",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotDataSize",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotEndTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotIrGeoLocation",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotRowCount",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotStartTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotStatus",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotType",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "outputs",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "status",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
        /// <summary>
        /// With nine entries this is the shortest list: the eight shared names plus tenantId. It
        /// has no createTime, location or snapshot fields. It is the only list containing tenantId,
        /// and ads_org_dataset is its single user, mapped to OtherExternalView.
        /// </summary>
        private static List<CatalogAttributesModel> AdsOrgDatasetattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// Alphabetical order places description first here because this list has no
				// createTime. The account, share and subscription lists start with createTime or
				// consumer names instead.
				ExternalAttribute = "description",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "tenantId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
        /// <summary>
        /// Twelve entries make up this list: the eight shared names plus createTime, location,
        /// resourceGroupName and subscriptionId. Those same four extras recur in the share and
        /// share subscription lists. ads_account is its only user and maps to ODBC, the same object
        /// type as ads_share.
        /// </summary>
        private static List<CatalogAttributesModel> AdsAccountattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// createTime leads because the entries are alphabetical. The four extras are
				// interleaved with the shared names rather than appended, so a new name should be
				// slotted by spelling to keep the pattern.
				ExternalAttribute = "createTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "description",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "location",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "resourceGroupName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "subscriptionId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
        /// <summary>
        /// Sixteen entries make up this list: the account list's twelve plus providerCompany,
        /// providerEmail, providerName and shareType. shareType appears nowhere else in the file.
        /// ads_share is the only user of this list and, like ads_account, maps to ODBC, so the two
        /// differ only in these four provider and share names.
        /// </summary>
        private static List<CatalogAttributesModel> AdsShareattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// The opening createTime entry matches the account list. The two lists stay
				// identical until the provider names begin after owner.
				ExternalAttribute = "createTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "description",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "location",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "providerCompany",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "providerEmail",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "providerName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "resourceGroupName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "shareType",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "subscriptionId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
        /// <summary>
        /// Twenty entries again, the same names as the sent and plain snapshot lists. They are the
        /// eight shared names, the four names errorMessage, inputs, outputs and status, and eight
        /// lastSnapshot-prefixed names (8 + 4 + 8 = 20). ads_received_snapshot uses it and is the
        /// only entry mapped to OtherTable.
        /// </summary>
        private static List<CatalogAttributesModel> AdsReceivedSnapshotattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// The indentation of BrivitroField below differs from the other entries but has no
				// effect. The entry is identical to the other description entries.
				ExternalAttribute = "description",
			BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "errorMessage",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "inputs",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotDataSize",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotEndTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotIrGeoLocation",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotRowCount",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotStartTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotStatus",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotType",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "outputs",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "status",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
        /// <summary>
        /// Nineteen entries make up this list. Start from the share list's sixteen, drop shareType
        /// to get fifteen, add consumerCompany, consumerEmail and consumerName to get eighteen,
        /// then add shareSubscriptionType to reach nineteen. It keeps the provider names as well,
        /// so both the consumer and provider sides are listed. ads_share_subscription uses it and
        /// maps to OtherView.
        /// </summary>
        private static List<CatalogAttributesModel> AdsShareSubscriptionattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// Alphabetical order puts the three consumer names ahead of createTime, since "co"
				// sorts before "cr". That makes this the only list that does not open with
				// createTime or description.
				ExternalAttribute = "consumerCompany",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "consumerEmail",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "consumerName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "createTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "description",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "location",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "providerCompany",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "providerEmail",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "providerName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "resourceGroupName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "shareSubscriptionType",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "subscriptionId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
        /// <summary>
        /// This is the third copy of the twenty snapshot names, used by ads_snapshot and mapped to
        /// OtherExternalView. That object type is shared with ads_org_dataset, whose nine-name list
        /// overlaps this one only in the eight shared names.
        /// </summary>
        private static List<CatalogAttributesModel> AdsSnapshotattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel()
			{
				// The entries follow the same alphabetical sequence as the other snapshot lists. A
				// diff against the sent or received list therefore shows only real name changes,
				// not reordering.
				ExternalAttribute = "description",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "displayName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "errorMessage",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "inputs",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotDataSize",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotEndTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotId",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotIrGeoLocation",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotRowCount",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotStartTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotStatus",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "lastSnapshotType",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "name",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "outputs",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "owner",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "qualifiedName",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedFrom",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "replicatedTo",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "status",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			},new CatalogAttributesModel()
			{
				ExternalAttribute = "userDescription",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.Databases
			}
		};
    }
}
