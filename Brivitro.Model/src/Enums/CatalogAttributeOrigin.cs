/*
 * Wraps a single enum in a static class that has no other members, so callers write
 * CatalogAttributeOrigin.CatalogAttributeOriginEnum and then a member name. Several members differ
 * only slightly, such as Attribute and ATTRIBUTES, or Standard and Standarized.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Where an attribute of a catalog (Apache Atlas, Purview ...) entity comes from when it is mapped to a repository field.
    /// </summary>
    public static class CatalogAttributeOrigin
    {
        /// <summary>
        /// No member has an explicit value, so each takes its position: ApacheAtlas is 0, None is
        /// 38 and Value is 58. The default value is therefore ApacheAtlas rather than None, and
        /// inserting a member shifts the number of every member after it.
        /// </summary>
        public enum CatalogAttributeOriginEnum
        {
            ApacheAtlas,
            ApacheAtlasCrawled,
            ApiProperty,
            Atlas,
            AtlasAttributes,
            AtlasProperty,
            Attribute,
            /// <summary>
            /// ATTRIBUTES, OFFICIAL, PRODUCT and TABLE are upper case. Enum.Parse without
            /// ignoreCase matches them only in that spelling, and ToString returns them upper case.
            /// </summary>
            ATTRIBUTES,
            Azure,
            BaseEntity,
            BrivitroCatalog,
            BrivitroField,
            Business,
            BusinessAttribute,
            BusinessMetadata,
            Catalog,
            CatalogApacheV2,
            CatalogAttribute,
            CatalogStandardOrBusinessMetadataAttribute,
            Classification,
            ColumnProperties,
            CommonRepository,
            Custom,
            Database,
            Databases,
            Default,
            Description,
            EA,
            External,
            ExternalAttribute,
            FromExternalSourceTag,
            Generic,
            Imported,
            Internal,
            JsonAttstore,
            Metadata,
            Model,
            Native,
            None,
            NotMapped,
            OFFICIAL,
            Original,
            Other,
            PRODUCT,
            PurviewAttribute,
            AttributeType,
            RepositoryObjectAttribute,
            Root,
            Simple,
            Specified,
            Standard,
            Standarized,
            Synchronized,
            System,
            TABLE,
            Title,
            Global,
            Optional,
            Value
        }
    }
}
