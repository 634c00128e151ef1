/*
 * Describes four MongoDB entity types from an external catalog and maps each to a shared object
 * type and to a list of external attribute names. GetModel builds a new list of four CatalogModel
 * entries on every call. Each entry takes its attribute mapping from one of four private static
 * properties, and each of those also builds a new list on every read. No state is kept between
 * calls, and no call order is needed. Every attribute entry here leaves its internal field empty
 * and its origin None.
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
    /// Implements ICatalogServiceModel with no fields, and all returned data comes from literals
    /// inside getters, so any two instances return equal content.
    /// </summary>
    class MongodbModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns an empty string on every read, while the entries built in GetModel each name
        /// their own external type.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds the entries in a fixed order: view, server, collection, database. All four share
        /// the service type "MongoDB" and IsImported set to true. They differ in external type
        /// identifier, external name, attribute list and target object type: view maps to View,
        /// server to Schema, collection to CollectionMongoDB and database to Database. Because the
        /// list and its elements are created on each call, two calls return separate objects and a
        /// change made by one caller does not reach another.
        /// </summary>
        public List<CatalogModel> GetModel() =>
            new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The external type identifiers are fixed literals, so copy or replace each
                    // one as a whole value when editing entries.
                    ExternalTypeGuid = "8a5e7df5-ad0f-dc00-24b7-3abc123a3c55",
                    ExternalName = "mongodb_view",
                    ExternalServiceType = "MongoDB",
                    IsImported = true,
                    AttributesMapping = MongodbViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7c3da8f2-772e-62ce-d803-db05a86bc34d",
                    ExternalName = "mongodb_server",
                    ExternalServiceType = "MongoDB",
                    IsImported = true,
                    AttributesMapping = MongodbServerattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "caeef6e8-4d28-bb52-e5d6-f7d2d28a3171",
                    ExternalName = "mongodb_collection",
                    ExternalServiceType = "MongoDB",
                    IsImported = true,
                    AttributesMapping = MongodbCollectionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CollectionMongoDB
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7fc27c4a-3fe3-e10c-3651-79317c7ae1df",
                    ExternalName = "mongodb_database",
                    ExternalServiceType = "MongoDB",
                    IsImported = true,
                    AttributesMapping = MongodbDatabaseattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                }
            };

        /// <summary>
        /// Attribute mapping for the mongodb_view entry. It is static and reads no instance data,
        /// so the GetModel initializer can use it directly.
        /// </summary>
        private static List<CatalogAttributesModel> MongodbViewattributes
        {
            // There is no backing field, so each read allocates a new list of eight new entries,
            // and a caller changing one result does not affect the next read.
            get
            {
                // The eight external attribute names appear in the same order in all four
                // properties: description, displayName, name, owner, qualifiedName,
                // replicatedFrom, replicatedTo, userDescription. No code ties the lists together,
                // so an attribute added for every type must be added to each property.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // Every entry has an empty BrivitroField and AttributeOrigin None, so none
                        // of these attributes is tied to an internal field, and filling one in
                        // affects only this entry in the view list.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    }
                };
            }
        }
        /// <summary>
        /// Attribute mapping for the mongodb_server entry, whose object type is Schema. Its content
        /// matches the view list entry for entry, but it is a separate property, so editing it
        /// changes only the server mapping.
        /// </summary>
        private static List<CatalogAttributesModel> MongodbServerattributes
        {
            // As with the view getter, each read builds a new list, and GetModel reads this
            // property once per call.
            get
            {
                // Eight entries in the shared order, each with an empty internal field.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // All eight entries here use origin None and an empty BrivitroField, the
                        // same as the view list.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    }
                };
            }
        }
        /// <summary>
        /// Attribute mapping for the mongodb_collection entry, whose object type is
        /// CollectionMongoDB. Its content matches the other three lists.
        /// </summary>
        private static List<CatalogAttributesModel> MongodbCollectionattributes
        {
            // Builds a new list on each read, with no cached or shared instance.
            get
            {
                // Same eight names in the same order, so a lookup by position gives the same
                // attribute in every list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // No entry here links its external attribute to an internal field, because
                        // BrivitroField is empty and origin is None throughout.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    }
                };
            }
        }
        /// <summary>
        /// Attribute mapping for the mongodb_database entry, whose object type is Database. It is
        /// the last of the four lists GetModel uses.
        /// </summary>
        private static List<CatalogAttributesModel> MongodbDatabaseattributes
        {
            // Allocates a new list on every read, like the other three getters.
            get
            {
                // Eight entries, same names and order as the view, server and collection lists.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // Every entry uses an empty BrivitroField and origin None, so a change
                        // here affects only the database mapping.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.None
                    }
                };
            }
        }
    }
}
