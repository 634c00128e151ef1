/*
 * Describes, as fixed data, how seven external catalog entity types for a PostgreSQL service on
 * Azure map onto Brivitro object types and fields. GetModel builds one CatalogModel per external
 * type name, each with a type GUID, the shared service-type string, an import flag and an
 * ObjectTypeValue, and points each at one of seven private static attribute lists. Those lists
 * pair an external attribute name with a BrivitroField target and an origin; an empty target keeps
 * the attribute listed but sends it to no field. MainObjectTypeCode returns the ExternalName of
 * the first entry. Nothing is cached, so every read rebuilds the lists and no state is shared
 * between calls.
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
    /// Implements ICatalogServiceModel with no fields and no constructor logic, so every instance
    /// behaves the same. No access modifier is given, so the class is internal to its assembly. To
    /// add an external type, add one CatalogModel in GetModel together with an attribute list for
    /// its AttributesMapping. The entries do not reference each other within this class.
    /// </summary>
    class AzureDatabaseForPostgresqlModel : ICatalogServiceModel
    {
        /// <summary>
        /// The code returned here equals, character for character, the ExternalName of the database
        /// entry built first in GetModel. If either string changes, the other has to change with it
        /// for the two to keep matching.
        /// </summary>
        public string MainObjectTypeCode
        {
            // A literal is returned on each read, so the value never varies between instances or
            // calls.
            get { return "azure_postgresql_db"; }
        }
        /// <summary>
        /// Returns a new list of seven entries on every call, built from object initializers. Each
        /// AttributesMapping value comes from an expression-bodied property, so every call also
        /// gets freshly built attribute lists, and a caller that edits the returned entries or
        /// their mappings changes only its own copy. Example: two calls give two lists whose first
        /// entries are distinct objects, each holding its own nine-item attribute list for the
        /// database type.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Every entry sets the same six properties. ExternalServiceType is the same string on
            // all seven and IsImported is true on all seven, while the rest differ per entry. Two
            // pairs share an object type: server and schema both use ObjectType.Schema, and table
            // column and view column both use ObjectType.Column. Within each pair, only
            // ExternalName, ExternalTypeGuid and the mapping tell the members apart.
            return new List<CatalogModel>()
            {
                new CatalogModel
                {
                    // Each ExternalTypeGuid is a distinct literal held as a string, not a Guid, so
                    // its format is not checked at compile time. When reordering or copying
                    // entries, keep each entry's GUID together with its ExternalName.
                    ExternalTypeGuid = "349cd60d-871f-4efb-7797-922f65c304cc",
                    ExternalName = "azure_postgresql_db",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlDbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ba052283-390e-f22d-b1bd-fef5c9f6ed7b",
                    ExternalName = "azure_postgresql_view",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlViewAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "bb3de734-52e3-a7e1-5c4e-c2ac28cb6cc2",
                    ExternalName = "azure_postgresql_server",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlServerAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6f2e252a-510f-cc12-1a11-7f897ceb1237",
                    ExternalName = "azure_postgresql_table",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "2b1e28bf-016a-35fb-80ee-5c952b5e9cce",
                    ExternalName = "azure_postgresql_schema",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlSchemaAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e731d791-2ccc-5817-5cc8-a7127ef8ad8c",
                    ExternalName = "azure_postgresql_table_column",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlTableColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "820ce394-b63f-f1a0-e567-eb1ec0e8239b",
                    ExternalName = "azure_postgresql_view_column",
                    ExternalServiceType = "Azure Database for PostgreSQL",
                    IsImported = true,
                    AttributesMapping = AzurePostgresqlViewColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                }
            };
        }

        /// <summary>
        /// Attribute map for the database entry. It is an expression-bodied property, so each read
        /// builds a new list. Only description and displayName have a target (Description and
        /// Title). Every other attribute is listed with an empty BrivitroField, so it names no
        /// field.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlDbAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // An entry with an empty BrivitroField still records the external attribute and its
                // Atlas origin. Deleting the entry removes the attribute from this map entirely,
                // which is not the same as leaving it unmapped.
                ExternalAttribute = "dataOwnerId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attribute map for the view entry, with nine items, rebuilt on each read like the others.
        /// Besides Description and Title, it holds the only Definition target in this class, fed
        /// from viewDefinition, so a view's definition reaches a field while no other entry carries
        /// one.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlViewAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // An empty BrivitroField string is used throughout rather than null, so any reader
                // of these maps gets a non-null string for every attribute, mapped or not.
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "viewDefinition",
                BrivitroField = "Definition",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attribute map for the server entry, the longest here at twelve items, with three
        /// targets: Description, Title and Location. createTime, resourceGroupName and
        /// subscriptionId appear only in this list, each unmapped. This entry's ObjectTypeValue is
        /// Schema, yet its attribute set differs from the schema list below, which has schemaOwner
        /// and no location.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlServerAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // In this and every other list, entries are in alphabetical order of
                // ExternalAttribute, which makes a doubled or absent name easy to spot. Nothing in
                // this class sorts, checks or deduplicates the entries.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "location",
                BrivitroField = "Location",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "resourceGroupName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "subscriptionId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attribute map for the table entry, with ten items and only Description and Title mapped.
        /// On top of the attributes every list shares, it adds tableOwner and tableType, both
        /// unmapped.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlTableAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // The BrivitroField values are plain strings, not constants. A typo such as
                // "description" instead of "Description" compiles without error and names a
                // different field.
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableOwner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attribute map for the schema entry, with nine items, mapping Description and Title only.
        /// schemaOwner is its one attribute found in no other list, and it is unmapped.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlSchemaAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // Every list starts from the same eight attributes (description, displayName,
                // name, owner, qualifiedName, replicatedFrom, replicatedTo and userDescription)
                // and adds its own. schemaOwner here gives nine in total, the table list adds two
                // for ten, the column lists add three for eleven and the server list adds four for
                // twelve.
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "schemaOwner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attribute map for table columns, with eleven items and four targets: DataLength from
        /// characterMaximumLength, Datatype from dataType, plus Description and Title.
        /// numericPrecision is listed but unmapped, so only the character length reaches a field,
        /// not the numeric precision.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlTableColumnAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // The two column lists hold the same eleven attributes with the same targets,
                // written out twice rather than shared. A change to one, such as mapping
                // numericPrecision, has to be made in the other too for table and view columns to
                // keep matching.
                ExternalAttribute = "characterMaximumLength",
                BrivitroField = "DataLength",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dataType",
                BrivitroField = "Datatype",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "numericPrecision",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };

        /// <summary>
        /// Attribute map for view columns, used by the last entry in GetModel. Its contents equal
        /// the table column list item for item.
        /// </summary>
        private static List<CatalogAttributesModel> AzurePostgresqlViewColumnAttributes => new List<CatalogAttributesModel>()
        {
            new CatalogAttributesModel
            {
                // This property builds a new list on each read, so the view column and table
                // column entries never share list objects. Editing one entry's AttributesMapping
                // at run time leaves the other's unchanged.
                ExternalAttribute = "characterMaximumLength",
                BrivitroField = "DataLength",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "dataType",
                BrivitroField = "Datatype",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "Title",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "numericPrecision",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };
    }
}
