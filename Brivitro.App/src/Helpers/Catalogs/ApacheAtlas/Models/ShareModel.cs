/*
 * Describes four external "Share" catalog types as fixed in-code data and serves them through the
 * ICatalogServiceModel contract. GetModel builds one CatalogModel per type. It takes each type's
 * list of external attribute names from one of four static properties, so data flows from those
 * properties into the returned descriptors. Calls share no state: each property read and each
 * GetModel call allocates new lists and new objects. The four type names pair up as a receiver
 * tenant with a received share, and a sender tenant with a sent share. The two tenant types carry
 * the same attribute names.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.Model.Enums;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Import.Models.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// The class has no fields and no constructor, so every instance behaves the same, and the
    /// order in which its members are called does not change their results. To add a share type,
    /// add one more CatalogModel in GetModel together with a static attribute property for it. The
    /// four existing entries do not depend on each other, so adding or removing one leaves the rest
    /// unchanged.
    /// </summary>
    internal class ShareModel : ICatalogServiceModel
    {
        /// <summary>
        /// Every read returns string.Empty rather than one of the ExternalName values listed in
        /// GetModel. This property therefore marks none of the four entries as the main object
        /// type. A caller that reads it gets an empty string, not null.
        /// </summary>
        public string MainObjectTypeCode { get => string.Empty; }

        /// <summary>
        /// Returns a four-element list in a fixed order: receiver tenant, received share, sender
        /// tenant, sent share. Each call creates a new list, new CatalogModel objects and, through
        /// the static getters, new attribute lists. A caller that edits or appends to the result
        /// therefore does not change what the next call returns. The method takes no input, so its
        /// output depends only on the literals written below.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // All four entries share ExternalServiceType "Share" and IsImported true. They differ
            // only in ExternalTypeGuid, ExternalName, the attribute list and ObjectTypeValue. Both
            // tenant entries map to DimTable, while received_share maps to TableView and
            // sent_share to PublicView. The tenant pair is the only place where two entries share
            // an object type.
            return [
                new CatalogModel
                    {
                        // The GUID values are plain string literals; nothing here parses or checks
                        // them, so a mistyped character is passed on unchanged to whatever reads
                        // ExternalTypeGuid. The four values are all different, so the entries can
                        // be told apart by this field as well as by ExternalName.
                        ExternalTypeGuid = "49ca6380-e825-6f6a-9774-4ae7db1c0c03",
                        ExternalName = "share_receiver_tenant",
                        ExternalServiceType = "Share",
                        IsImported = true,
                        AttributesMapping = ShareReceiverTenantattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DimTable
                    },
                new CatalogModel
                    {
                        ExternalTypeGuid = "76fdbb94-eb74-809f-6fdf-382671a1797e",
                        ExternalName = "received_share",
                        ExternalServiceType = "Share",
                        IsImported = true,
                        AttributesMapping = ReceivedShareattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableView
                    },
                new CatalogModel
                    {
                        ExternalTypeGuid = "37f372b7-9336-51dc-ab4a-cd0e08bc2aaa",
                        ExternalName = "share_sender_tenant",
                        ExternalServiceType = "Share",
                        IsImported = true,
                        AttributesMapping = ShareSenderTenantattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DimTable
                    },
                new CatalogModel
                    {
                        ExternalTypeGuid = "b4969048-3191-4cb0-8e00-f875ad60273d",
                        ExternalName = "sent_share",
                        ExternalServiceType = "Share",
                        IsImported = true,
                        AttributesMapping = SentShareattributes,
                        ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PublicView
                    }];
        }
        /// <summary>
        /// Supplies the attribute list for share_receiver_tenant. The getter body is a collection
        /// expression, so every read builds a new eight-element list rather than returning a cached
        /// one. Two reads never share list or entry instances, and changing one result cannot
        /// affect another.
        /// </summary>
        static List<CatalogAttributesModel> ShareReceiverTenantattributes
        {
            // Every entry here has an empty BrivitroField and the Attribute origin. Only
            // ExternalAttribute differs between entries.
            get
            {
                // The eight names run in alphabetical order from description to userDescription.
                // ShareSenderTenantattributes holds the same eight names in the same order.
                // Keeping that order when adding a name lets the two tenant lists be compared line
                // by line.
                return [new CatalogAttributesModel
                    {
                        // description and userDescription are separate entries, so each is mapped
                        // as its own external attribute name rather than one standing in for the
                        // other.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",

                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                }];
            }
        }

        /// <summary>
        /// Supplies the attribute list for received_share and rebuilds a new 23-element list on
        /// each read. It contains all eight names of the tenant lists. It adds share-specific names
        /// such as status, sharedAt and expirationDate, along with sender and receiver details.
        /// </summary>
        static List<CatalogAttributesModel> ReceivedShareattributes
        {
            // Like the other three attribute properties, this getter has no backing field. Each
            // access, including the one made inside GetModel, runs the whole collection expression
            // again.
            get
            {
                // Names are listed alphabetically from createdAt to userDescription. Compared with
                // SentShareattributes, this list adds expirationDate, sharedAt,
                // receivedShareState, receivedShareStoreKind, receiverEmail, receiverName and
                // receiverTenantName. It lacks location, sentShareKind and sentShareStoreKind. The
                // other sixteen names appear in both lists. For example, 23 entries here minus 7
                // receive-only names leaves 16, and 19 entries in the sent list minus 3 send-only
                // names also leaves 16.
                return [new CatalogAttributesModel
                    {
                        // As in every list of this class, each entry leaves BrivitroField empty and
                        // uses the Attribute origin.
                        ExternalAttribute = "createdAt",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",

                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "expirationDate",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "receivedShareState",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "receivedShareStoreKind",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "receiverEmail",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "receiverName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "receiverTenantName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "senderEmail",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute


                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "senderName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute


                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "senderTenantName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "sharedAt",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                }];
            }
        }

        /// <summary>
        /// Supplies the attribute list for share_sender_tenant: a new eight-element list on each
        /// read. The names and order match ShareReceiverTenantattributes exactly, but the two lists
        /// are built separately, so editing one leaves the other unchanged.
        /// </summary>
        static List<CatalogAttributesModel> ShareSenderTenantattributes
        {
            // The getter rebuilds the list on every access, so the sender tenant entry in each
            // GetModel result gets its own attribute objects.
            get
            {
                // Running from description to userDescription in alphabetical order, these eight
                // names are exactly the ones that all four attribute lists in this class have in
                // common.
                return [new CatalogAttributesModel
                    {
                        // Every entry keeps an empty BrivitroField and the Attribute origin, the
                        // same as the receiver tenant list.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",

                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                }];
            }
        }

        /// <summary>
        /// Supplies the attribute list for sent_share and builds a new 19-element list on each
        /// read. It holds the sender's name, email and tenant name but no receiver fields. The
        /// received share list holds both sides.
        /// </summary>
        static List<CatalogAttributesModel> SentShareattributes
        {
            // Like the other getters, this one has no cache, so callers receive a separate list
            // each time they read the property.
            get
            {
                // Names run alphabetically from createdAt to userDescription. location,
                // sentShareKind and sentShareStoreKind appear only in this list. The final
                // userDescription entry starts on the same line as the closing brace of the status
                // entry. It is still a separate, nineteenth element of the list.
                return [new CatalogAttributesModel
                    {
                        // Each entry leaves BrivitroField empty and uses the Attribute origin, like
                        // every other entry in this class.
                        ExternalAttribute = "createdAt",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",

                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "location",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "senderEmail",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute


                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "senderName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute


                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "senderTenantName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "sentShareKind",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "sentShareStoreKind",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },
                new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Attribute

                    },new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute
                }];
            }
        }
    }
}
