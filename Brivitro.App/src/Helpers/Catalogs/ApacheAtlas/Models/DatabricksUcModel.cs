/*
 * Implements ICatalogServiceModel as a fixed, read-only description of seven external object types
 * for one catalog service, each paired with the external attribute names that service reports for
 * it. GetModel is the only consumer of the private static attribute properties, and it reads each
 * one once while building its entries. The class holds no fields or other shared state, so calls
 * need no set order and no setup. Each entry is tied to a local object kind: two column types map
 * to Column, one table type maps to Table, and the remaining four (schema, metastore, view and
 * catalog) all map to Schema.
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
    /// DatabricksUC model.
    /// </summary>
    class DatabricksUcModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns a fixed value on every read and does not look at GetModel or any of its entries,
        /// so changing the type list above leaves this value as it is.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds the full set of external object types this service exposes, one entry per type.
        /// Each call creates a new list, and each entry gets its own attribute list through the
        /// properties below. A caller can edit or reorder the result without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Every entry uses the same service type string and has IsImported set to true, so all
            // seven types are selected for import by default. The entries are not sorted, and
            // nothing here depends on their order.
            List<CatalogModel> catalogModels = new()
                    {
                new CatalogModel
                {
                    // The type id and the external name together identify one external type. Each
                    // id here appears only once in the list, so adding a type means adding a new
                    // id rather than reusing one.
                    ExternalTypeGuid = "eb9f65ad-0557-3407-ff32-39dda8e71c47",
                    ExternalName = "databricks_table_column",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksTableColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "282d30cf-8aff-c07c-d45d-ee99f4ddc010",
                    ExternalName = "databricks_schema",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksSchemaattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },

                new CatalogModel
                {
                    ExternalTypeGuid = "2cb4487b-5dac-67fd-ede0-8a8b9ec8a4bb",
                    ExternalName = "databricks_metastore",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksMetastoreattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ae650ec9-ab53-4698-c972-8847275dadd6",
                    ExternalName = "databricks_view",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0ce5c91d-eff4-60b7-edfc-5d07028f8f60",
                    ExternalName = "databricks_table",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b1f8bc13-1ce0-de43-72cc-70cd5dede27f",
                    ExternalName = "databricks_catalog",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksCatalogattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fd47c1d9-853d-717a-6048-ca46b1401476",
                    ExternalName = "databricks_view_column",
                    ExternalServiceType = "Databricks UC",
                    IsImported = true,
                    AttributesMapping = DatabricksViewColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                }

            };
            // The list always holds exactly the seven entries above and is never empty or null.
            return catalogModels;
        }

        /// <summary>
        /// Because this is an expression-bodied property, it builds a new list on every read. Two
        /// reads return separate instances, so edits made through one CatalogModel never reach
        /// another.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksTableColumnattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Every attribute in these lists starts with an empty Brivitro field and origin
                    // None. No external attribute is linked to a local field until a mapping is
                    // filled in elsewhere. Entries are kept in alphabetical order of
                    // ExternalAttribute.
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "dataType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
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
                    ExternalAttribute = "isNullable",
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
                    ExternalAttribute = "ordinalPosition",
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

        /// <summary>
        /// Attributes read for schema objects. This set adds the parent catalog and metastore names
        /// and the create and alter audit fields to the common descriptive attributes.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksSchemaattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Holds the name of the catalog that contains the schema, as reported by the
                    // external service.
                    ExternalAttribute = "catalogName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "createdAt",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "createdBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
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
                    ExternalAttribute = "lastAltered",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastAlteredBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "metastoreName",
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

        /// <summary>
        /// The metastore list is the shortest. It has no parent names and no audit timestamps, only
        /// metastoreId plus the common descriptive and replication attributes.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksMetastoreattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Same default as the other lists: empty field and origin None.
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
                    ExternalAttribute = "metastoreId",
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

        /// <summary>
        /// Attributes read for views. Unlike tables, views carry no create or alter audit fields
        /// and no storage or format attributes here, but they do name their catalog, metastore and
        /// schema.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksViewattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Together with metastoreName and schemaName, this locates the view's
                    // container in the external hierarchy.
                    ExternalAttribute = "catalogName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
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
                    ExternalAttribute = "metastoreName",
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
                    ExternalAttribute = "schemaName",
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

        /// <summary>
        /// Attributes read for tables, the largest list. It adds storage and format details and the
        /// table type to the parent names and audit fields.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksTableattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Holds the name of the catalog that contains the table. The schema and
                    // metastore names follow later in alphabetical order.
                    ExternalAttribute = "catalogName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "createdAt",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "createdBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "dataSourceFormat",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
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
                    ExternalAttribute = "lastAltered",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastAlteredBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "metastoreName",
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
                    ExternalAttribute = "schemaName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "storageSubDirectory",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "tableType",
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

        /// <summary>
        /// Attributes read for catalogs. A catalog names only its metastore as a parent and keeps
        /// the create and alter audit fields.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksCatalogattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Same default as the other lists: empty field and origin None.
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "createdAt",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "createdBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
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
                    ExternalAttribute = "lastAltered",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "lastAlteredBy",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "metastoreName",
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

        /// <summary>
        /// Attributes read for view columns. The set of attribute names matches the table column
        /// list exactly, so a change to one list usually needs the same change in the other.
        /// </summary>
        static List<CatalogAttributesModel> DatabricksViewColumnattributes => new()
            {
                new CatalogAttributesModel
                {
                    // Same default as the other lists: empty field and origin None.
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
                    ExternalAttribute = "dataType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None
                },

                new CatalogAttributesModel
                {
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
                    ExternalAttribute = "isNullable",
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
                    ExternalAttribute = "ordinalPosition",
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
