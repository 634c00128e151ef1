/*
 * Describes, as static data, how three Dataverse catalog entity types map into local catalog
 * models: an environment, a table and a table column. GetModel builds one CatalogModel per type
 * and attaches the attribute list from one of the three private static properties. Each property
 * constructs a new list every time it is read, so every GetModel call returns objects that no
 * other call shares. No other state is held, so calls can be repeated and made in any order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Holds no fields. Its whole contract with ICatalogServiceModel is the type code below and the
    /// list that GetModel returns.
    /// </summary>
    internal class DataverseModel : ICatalogServiceModel
    {
        /// <summary>
        /// This is the same string as the ExternalName of the first entry in GetModel, so the main
        /// object type refers to the environment entry. If one string changes without the other,
        /// the two no longer agree.
        /// </summary>
        public string MainObjectTypeCode => "dataverse_environment";

        /// <summary>
        /// Returns three entries in a fixed order: environment, table, table column. The entries
        /// differ only in ExternalTypeGuid, ExternalName and the attribute list.
        /// ExternalServiceType, IsImported and ObjectTypeValue hold identical values in all three.
        /// Each call allocates a new outer list and, through the property getters, new inner
        /// attribute lists, so a caller can edit the result without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each CatalogModel pairs a fixed external type identifier and name with the attribute
            // mapping that describes that type's fields.
            var catalogTypes = new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The identifier is kept as a literal string, not a Guid value, so the model
                    // carries its exact text, including case and hyphens.
                    ExternalTypeGuid = "68dd990a-5b33-5987-04b1-92c3a7496a7a",
                    ExternalName = "dataverse_environment",
                    ExternalServiceType = "Dataverse",
                    IsImported = true,
                    AttributesMapping = DataverseEnvironmentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataverseEnvironment
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c1ad534c-f06a-dec8-1c32-d9293908950c",
                    ExternalName = "dataverse_table",
                    ExternalServiceType = "Dataverse",
                    IsImported = true,
                    AttributesMapping = DataverseTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataverseEnvironment
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f86b8cfc-739e-8ce2-858e-77b1afda52c6",
                    ExternalName = "dataverse_table_column",
                    ExternalServiceType = "Dataverse",
                    IsImported = true,
                    AttributesMapping = DataverseTableColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataverseEnvironment
                }
            };
            // The list is returned directly with no caching, so all three entries and their
            // attribute lists are built again on every call.
            return catalogTypes;
        }

        /// <summary>
        /// Holds the eight standard attributes of the environment type, in alphabetical order from
        /// description to userDescription. Because it is a static getter returning a collection
        /// expression, every read builds a new List&lt;CatalogAttributesModel&gt; instead of
        /// handing out one shared instance.
        /// </summary>
        private static List<CatalogAttributesModel> DataverseEnvironmentattributes
        {
            // Only a getter is declared, so the mapping cannot be reassigned. Each access
            // evaluates the collection expression below afresh.
            get
            {
                // Every element in all three lists sets AttributeOrigin to Standard; no other
                // origin value appears in this class.
                return
                [

                    new CatalogAttributesModel
                    {
                        // An empty BrivitroField means this catalog attribute is listed but not yet
                        // mapped to any local field. Every attribute in this file is left empty
                        // this way.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    }
                ];
            }
        }

        /// <summary>
        /// Holds ten attributes for the table type: the eight environment attributes plus
        /// createTime and modifiedTime, still in alphabetical order. Like the environment list, it
        /// is rebuilt on every read.
        /// </summary>
        private static List<CatalogAttributesModel> DataverseTableattributes
        {
            get
            {
                // The alphabetical order is kept here as well. For example, createTime comes first
                // and modifiedTime falls between displayName and name. Placing a new name at its
                // alphabetical position preserves the pattern shared by the three lists.
                return
                [
                    new CatalogAttributesModel
                    {
                        // createTime and modifiedTime appear on the table and column types but not
                        // on the environment type.
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    }
                ];
            }
        }

        /// <summary>
        /// Holds twelve attributes for the table column type, the largest of the three lists: the
        /// ten table attributes plus attributeType and isPrimaryName. Like the others, it is
        /// rebuilt on every read.
        /// </summary>
        private static List<CatalogAttributesModel> DataverseTableColumnattributes
        {
            get
            {
                // This list keeps the same alphabetical order, so attributeType comes first and
                // isPrimaryName falls between displayName and modifiedTime.
                return
                [
                    new CatalogAttributesModel
                    {
                        // attributeType and isPrimaryName are the only names that appear in this
                        // list and in neither of the other two. The remaining ten match the table
                        // list one for one.
                        ExternalAttribute = "attributeType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isPrimaryName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
                    }
                ];
            }
        }
    }
}
