/*
 * Describes two Hdfs entity types from an external catalog, a namenode and a resource set, and how
 * their attributes line up with local documentation fields. GetModel returns one CatalogModel per
 * type, each marked as imported, tagged with the service type "Hdfs", given a local object type
 * and handed its own attribute list. The attribute lists come from two private static properties
 * that build a new list on every read, so the class holds no state and its members can be called
 * in any order. All attribute entries take their value from the Attribute origin and have no
 * target field yet.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with fixed data only: it has no constructor logic, no fields
    /// and no external input, so each instance behaves the same.
    /// </summary>
    internal class HdfsModel : ICatalogServiceModel
    {
        /// <summary>
        /// A constant that does not depend on the entries returned by GetModel; changing one does
        /// not change the other.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds a fresh list on each call, with the namenode entry first and the resource set
        /// entry second. Because the attribute properties also build new lists, a caller may edit
        /// the returned objects without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // ExternalTypeGuid and ExternalName together identify the external type, and
                    // each entry carries its own distinct identifier. ObjectTypeValue picks the
                    // local type: GenericFolder for the namenode and Any for the resource set.
                    // AttributesMapping reads the matching property below, so each CatalogModel
                    // gets its own list.
                    ExternalTypeGuid = "c9a64839-9224-62c3-0bd1-47e7fe163954",
                    ExternalName = "hdfs_namenode",
                    ExternalServiceType = "Hdfs",
                    IsImported = true,
                    AttributesMapping = HdfsNamenodeattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.GenericFolder,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "31082dc6-b9be-8a8b-53bd-82458522f010",
                    ExternalName = "hdfs_resource_set",
                    ExternalServiceType = "Hdfs",
                    IsImported = true,
                    AttributesMapping = HdfsResourceSetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Any,
                },
            };
        }

        #region attributes

        /// <summary>
        /// An expression-bodied property, so every read returns a new list of 11 mappings in
        /// alphabetical order of ExternalAttribute. All use the Attribute origin, and none has a
        /// BrivitroField yet. Adding a mapping here affects only namenode entries, because the
        /// resource set uses its own list.
        /// </summary>
        private static List<CatalogAttributesModel> HdfsNamenodeattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // An empty BrivitroField leaves the attribute without a target field; the
                    // attribute is still listed, so it is read from the catalog but not placed in
                    // any named documentation field until a field is filled in.
                    ExternalAttribute = "createTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "modifiedTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "path",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
            };

        /// <summary>
        /// Also rebuilt on every read, this list holds 14 mappings in alphabetical order, again all
        /// from the Attribute origin with no BrivitroField. It shares description, displayName,
        /// modifiedTime, name, owner, qualifiedName, replicatedFrom, replicatedTo and
        /// userDescription with the namenode list. It has no createTime or path entry, so a change
        /// made to those names in the namenode list does not carry over to resource sets.
        /// </summary>
        private static List<CatalogAttributesModel> HdfsResourceSetattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // This entry and partitionCount, partitionTypes, schemaCount and
                    // totalSizeBytes appear only in the resource set list. To give one of them a
                    // destination, fill in BrivitroField on that entry. The shared attribute names
                    // are written out separately in each list, so a field chosen for a shared name
                    // must be set in both lists if both types should use it.
                    ExternalAttribute = "aggregatedProperties",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "modifiedTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "partitionCount",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "partitionTypes",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "schemaCount",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "totalSizeBytes",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Attribute,
                },
            };
        #endregion
    }
}
