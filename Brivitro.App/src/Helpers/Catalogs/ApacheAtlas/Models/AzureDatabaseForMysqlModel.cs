/*
 * Describes, as fixed data, how six Azure Database for MySQL object types are imported into the
 * catalog. Each type gets a CatalogModel holding its external name, its own ExternalTypeGuid, the
 * shared service label, IsImported set to true and the internal object type it becomes. GetModel
 * assembles the six entries and attaches to each one attribute list, taken from one of six private
 * static properties. Each list pairs external attribute names with a BrivitroField that is either
 * a target field name or empty. No state is kept between calls: each call to GetModel, and each
 * read of an attribute property, builds new objects.
 */
using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with only a code string and a factory method. The class has
    /// no fields, so instances are interchangeable and nothing has to be set up before GetModel is
    /// called. The six types range from server down to column, but GetModel does not list them in
    /// parent-to-child order. It puts the view column first and the table column last.
    /// </summary>
    internal class AzureDatabaseForMysqlModel : ICatalogServiceModel
    {
        /// <summary>
        /// This string equals the ExternalName of the fifth entry built by GetModel. That is the
        /// entry whose ObjectTypeValue is Schema, not the azure_mysql_server entry that maps to
        /// Database. The two strings match only while both are edited together, so renaming one
        /// alone breaks the match.
        /// </summary>
        public string MainObjectTypeCode => "azure_mysql_db";
        /// <summary>
        /// Builds a new list of six entries on each call, so a caller may add to or edit the result
        /// without changing what the next call returns. Each AttributesMapping is read from an
        /// expression-bodied property, which builds a new list at that moment, so no two entries
        /// and no two calls share a mapping list.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Traced entry by entry, the external types map as follows: azure_mysql_view_column to
            // Column, azure_mysql_view to View, azure_mysql_table to Table, azure_mysql_server to
            // Database, azure_mysql_db to Schema and azure_mysql_table_column to Column. Two
            // external types therefore land on Column, and neither server nor db lands on a type
            // of the same name.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // ExternalTypeGuid differs across all six entries. ExternalServiceType and
                    // IsImported are repeated unchanged in every entry. A new entry added here
                    // would carry the same service text and flag as the others, plus its own GUID
                    // and attribute list.
                    ExternalTypeGuid = "09f87fd1-acbb-615a-b5e5-0949eb23b3c2",
                    ExternalName = "azure_mysql_view_column",
                    ExternalServiceType = "Azure Database for MySQL",
                    IsImported = true,
                    AttributesMapping = AzureMysqlViewColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cbf3b419-c138-de93-7a6d-c5c64a74d511",
                    ExternalName = "azure_mysql_view",
                    ExternalServiceType = "Azure Database for MySQL",
                    IsImported = true,
                    AttributesMapping = AzureMysqlViewAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "becff869-dba9-0dc6-a1b8-df59342017c5",
                    ExternalName = "azure_mysql_table",
                    ExternalServiceType = "Azure Database for MySQL",
                    IsImported = true,
                    AttributesMapping = AzureMysqlTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4862d05a-fd52-319e-c869-24fb9ac414ca",
                    ExternalName = "azure_mysql_server",
                    ExternalServiceType = "Azure Database for MySQL",
                    IsImported = true,
                    AttributesMapping = AzureMysqlServerAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "a500581d-8e70-c336-f332-366a1e253f2a",
                    ExternalName = "azure_mysql_db",
                    ExternalServiceType = "Azure Database for MySQL",
                    IsImported = true,
                    AttributesMapping = AzureMysqlDbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "35f7957d-af63-3045-5129-889889b59479",
                    ExternalName = "azure_mysql_table_column",
                    ExternalServiceType = "Azure Database for MySQL",
                    IsImported = true,
                    AttributesMapping = AzureMysqlTableColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
            };
        }
        /// <summary>
        /// Twelve entries, four of them mapped: dataType to Datatype, description to Description,
        /// displayName to Title and ordinalPosition to Position. The list matches
        /// AzureMysqlTableColumnAttributes entry for entry. Keeping view columns and table columns
        /// mapped alike means changing both lists together.
        /// </summary>
        private static List<CatalogAttributesModel> AzureMysqlViewColumnAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // Each list names every catalog attribute of its type. Only the entries with a
                // field name in BrivitroField link to a documented field. The others are still
                // listed, with an empty BrivitroField. All entries here use the BaseEntity origin.
                ExternalAttribute = "columnKey",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dataType",
                BrivitroField = "Datatype",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "numericPrecision",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ordinalPosition",
                BrivitroField = "Position",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
        };

        /// <summary>
        /// Eleven entries, three of them mapped: description to Description, displayName to Title,
        /// and viewDefinition to Definition, which no other list in this class has. definer and
        /// isUpdatable are view-only attributes that are listed without a target field.
        /// </summary>
        private static List<CatalogAttributesModel> AzureMysqlViewAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // As in every list here, entries run in alphabetical order of ExternalAttribute.
                // That is why viewDefinition, the one mapped attribute beyond the shared
                // description and displayName pair, sits last, after userDescription.
                ExternalAttribute = "definer",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isUpdatable",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "viewDefinition",
                BrivitroField = "Definition",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            }
        };

        /// <summary>
        /// Thirteen entries, the longest list in the class, yet only description and displayName
        /// are mapped. The table-specific attributes are createTime, modifiedTime, tableComment,
        /// tableRows and tableType. All five carry an empty BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> AzureMysqlTableAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // Eight attributes appear in all six lists. description maps to Description and
                // displayName maps to Title. name, owner, qualifiedName, replicatedFrom,
                // replicatedTo and userDescription are left unmapped. The table list adds its five
                // own attributes to these, giving 8 + 5 = 13 entries.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableComment",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableRows",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
        };

        /// <summary>
        /// Used by the azure_mysql_server entry, which maps to Database. Twelve entries, three of
        /// them mapped: description, displayName, and location to Location, which no other list
        /// here has. resourceGroupName and subscriptionId are server-only attributes that stay
        /// unmapped.
        /// </summary>
        private static List<CatalogAttributesModel> AzureMysqlServerAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // createTime appears here and in the table list, unmapped in both. The
                // azure_mysql_db list does not carry it. Counting entries, the server list is the
                // eight shared attributes plus createTime, location, resourceGroupName and
                // subscriptionId, for 8 + 4 = 12.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "location",
                BrivitroField = "Location",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "resourceGroupName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "subscriptionId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            }
        };

        /// <summary>
        /// This is the entry named by MainObjectTypeCode, and it maps to SCHEMA, not DATABASE. Only
        /// location is missing here compared with the server list; catalogName and schemaName are
        /// listed but carry an empty BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> AzureMysqlDbAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // Compared with the server list, this list lacks createTime, location,
                // resourceGroupName and subscriptionId, and adds catalogName and schemaName. That
                // gives 12 − 4 + 2 = 10 entries, of which only description and displayName are
                // mapped.
                ExternalAttribute = "catalogName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "schemaName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            }
        };

        /// <summary>
        /// Equal to the view column list entry for entry: the eight shared attributes plus
        /// columnKey, dataType, numericPrecision and ordinalPosition, for 8 + 4 = 12. The two lists
        /// are separate properties, so either column type can gain or drop an attribute without
        /// changing the other.
        /// </summary>
        private static List<CatalogAttributesModel> AzureMysqlTableColumnAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // columnKey and numericPrecision are listed but unmapped in both column lists.
                // dataType and ordinalPosition are the only column-only attributes that reach a
                // field, Datatype and Position respectively.
                ExternalAttribute = "columnKey",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dataType",
                BrivitroField = "Datatype",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "numericPrecision",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ordinalPosition",
                BrivitroField = "Position",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.BaseEntity
            },
        };
    }
}
