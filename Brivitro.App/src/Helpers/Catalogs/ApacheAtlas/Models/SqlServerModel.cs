/*
 * Describes, as fixed data, how seven external SQL Server catalog types map onto internal object
 * types, and which of their attributes feed internal fields. GetModel builds one CatalogModel per
 * external type. Each entry gets an AttributesMapping list from one of the private static
 * properties below, so data flows one way, from those properties into the returned entries. No
 * state is shared between calls: the returned list and every attribute list are built fresh on
 * each read, so callers may change them without affecting later calls. MainObjectTypeCode holds
 * the same code as the first entry's ExternalName, and no call order is required.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Catalogs;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// Has no fields or constructor state, and every member returns literal data, so any instance
/// behaves like any other and instances can be created freely.
/// </summary>
internal class SqlServerModel : ICatalogServiceModel
{
    /// <summary>
    /// Matches the ExternalName of the first GetModel entry, the one mapped to ObjectType.Database.
    /// Changing one string without the other breaks that match.
    /// </summary>
    public string MainObjectTypeCode => "mssql_db";

    /// <summary>
    /// Returns seven entries in a fixed order: database, column, view, schema, table, view column,
    /// instance. Five are marked IsImported = true, and the schema and instance entries are marked
    /// false. Two pairs share an internal type: both column kinds map to TableColumn, and the
    /// schema and instance entries both map to Schema. ObjectTypeValue alone therefore does not
    /// identify an entry, while ExternalName and ExternalTypeGuid differ for every entry.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // The collection expression allocates a new List on each call. Each AttributesMapping read
        // below calls a static property that does the same, so two calls never share list
        // instances and editing one result leaves the next untouched. Adding an external type
        // means adding one more initializer here and, if it needs its own attributes, another
        // property in the Attributes region.
        return
        [
            new()
            {
                // Every entry carries the same ExternalServiceType text and its own fixed
                // ExternalTypeGuid literal. Nothing in this class derives or validates these
                // literals, so a mistyped value is not caught here and must be copied exactly when
                // an entry is moved or duplicated.
                ExternalTypeGuid = "180606ff-9f34-7f0a-cb26-51abaa5c9f82",
                ExternalName = "mssql_db",
                ExternalServiceType = "SQL Server",
                IsImported = true,
                AttributesMapping = MssqlDbAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
            },
            new()
            {
                ExternalTypeGuid = "c9503318-1a7b-ac7e-d204-d613c86f3170",
                ExternalName = "mssql_column",
                ExternalServiceType = "SQL Server",
                IsImported = true,
                AttributesMapping = MssqlColumnAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableColumn
            },
            new()
            {
                ExternalTypeGuid = "0e639617-5a09-a302-a341-b05575c3cc54",
                ExternalName = "mssql_view",
                ExternalServiceType = "SQL Server",
                IsImported = true,
                AttributesMapping = MssqlViewAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
            },
            new()
            {
                ExternalTypeGuid = "5350308b-ab9b-119b-1a1d-4df5cde30545",
                ExternalName = "mssql_schema",
                ExternalServiceType = "SQL Server",
                IsImported = false,
                AttributesMapping = MssqlSchemaAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            },
            new()
            {
                ExternalTypeGuid = "caeb2e28-de03-3b30-ec94-2f4075bb55e1",
                ExternalName = "mssql_table",
                ExternalServiceType = "SQL Server",
                IsImported = true,
                AttributesMapping = MssqlTableAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
            },
            new()
            {
                ExternalTypeGuid = "964f4e5e-d143-02aa-4913-b6382ce43aeb",
                ExternalName = "mssql_view_column",
                ExternalServiceType = "SQL Server",
                IsImported = true,
                AttributesMapping = MssqlViewColumnAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableColumn
            },
            new()
            {
                ExternalTypeGuid = "95af46f0-523b-a8ff-9817-5c948b8b3fc1",
                ExternalName = "mssql_instance",
                ExternalServiceType = "SQL Server",
                IsImported = false,
                AttributesMapping = MssqlInstanceAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            }
        ];
    }


    #region Attributes

    /// <summary>
    /// Lists eleven attributes for the database type. Like every list in this region, it is an
    /// expression-bodied property, so each read builds a new list, and GetModel reads it once per
    /// call. Only description (to Description) and displayName (to Title) name an internal field;
    /// the other nine entries leave BrivitroField empty.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlDbAttributes =>
        [
            new()
            {
                // Every entry in all seven lists uses
                // CatalogAttributeOriginEnum.ExternalAttribute, written without its enclosing type
                // name because of the using static directive for CatalogAttributeOrigin at the
                // top. Entries are in alphabetical order of ExternalAttribute, and keeping that
                // order when adding a name keeps the lists easy to compare.
                ExternalAttribute = "collation",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "compatibilityLevel",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "ownerSid",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    /// <summary>
    /// Lists twenty-four attributes for the table-column type, the longest list here. Four entries
    /// name an internal field: data_type to Datatype, length to DataLength, description to
    /// Description and displayName to Title. sqlDescription and userDescription are listed but
    /// carry no field, so in this mapping only the plain description value has a target.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlColumnAttributes =>
        [
            new()
            {
                // Eight entries appear only in this list: the two column-encryption-key names, the
                // three encryption names, isHidden, isMasked and sqlDescription. Removing those
                // eight from these twenty-four leaves exactly the sixteen names of
                // MssqlViewColumnAttributes, in the same order.
                ExternalAttribute = "columnEncryptionKeyDatabaseName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "columnEncryptionKeyId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "data_type",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Datatype"
            },
            new()
            {
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "encryptionAlgorithmName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "encryptionType",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "encryptionTypeDesc",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "isHidden",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "isMasked",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "isXmlDocument",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "length",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "DataLength"
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "precision",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "scale",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "sqlDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "systemTypeId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userTypeId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "xmlCollectionId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    /// <summary>
    /// Lists twelve attributes for the view type. It holds the same twelve names, in the same order
    /// and with the same field targets, as MssqlTableAttributes. The two are separate properties,
    /// though, so a change made to one is not seen by the other.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlViewAttributes =>
        [
            new()
            {
                // createTime and modifiedTime occur only in the view and table lists. As for every
                // entry other than description and displayName, BrivitroField is left empty here.
                ExternalAttribute = "createTime",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "modifiedTime",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "objectType",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "principalId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    /// <summary>
    /// Lists nine attributes for the schema type, the shortest list. Every name but schemaId
    /// (description, displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
    /// userDescription) appears in all seven lists. This list is therefore that common set plus one
    /// type-specific name.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlSchemaAttributes =>
        [
            new()
            {
                // description to Description and displayName to Title are the two mappings present
                // in every list. A change to how either is mapped has to be repeated in all seven
                // properties, because each one builds its own entries rather than sharing a
                // helper.
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "schemaId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    /// <summary>
    /// Lists twelve attributes for the table type, matching MssqlViewAttributes name for name.
    /// objectType and principalId appear only in these two lists. None of the twelve is a column
    /// detail such as data_type or length; those are kept in the column lists.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlTableAttributes =>
        [
            new()
            {
                // Tracing one name: displayName is the third entry here and carries Title.
                // createTime, the first entry, carries an empty BrivitroField, as do ten of the
                // twelve entries.
                ExternalAttribute = "createTime",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "modifiedTime",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "objectType",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "principalId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    /// <summary>
    /// Lists sixteen attributes for the view-column type, which GetModel maps to the same
    /// TableColumn internal type as mssql_column. Its four field mappings (data_type, length,
    /// description and displayName) match the column list exactly, so both column kinds feed the
    /// same four internal fields.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlViewColumnAttributes =>
        [
            new()
            {
                // Shared column entries keep their relative order from MssqlColumnAttributes, so
                // the two lists can be compared line by line. An attribute added to one column
                // kind is not added to the other automatically.
                ExternalAttribute = "data_type",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Datatype"
            },
            new()
            {
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "isXmlDocument",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "length",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "DataLength"
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "precision",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "scale",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "systemTypeId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userTypeId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "xmlCollectionId",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    /// <summary>
    /// Lists ten attributes for the instance type, which GetModel marks IsImported = false and maps
    /// to ObjectType.Schema. hostname and port appear in no other list; the rest are the eight
    /// names common to every list.
    /// </summary>
    private static List<CatalogAttributesModel> MssqlInstanceAttributes =>
        [
            new()
            {
                // As in the other six lists, description and displayName are the only mapped names
                // here, and the remaining eight leave BrivitroField empty.
                ExternalAttribute = "description",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Description"
            },
            new()
            {
                ExternalAttribute = "displayName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = "Title"
            },
            new()
            {
                ExternalAttribute = "hostname",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "name",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "owner",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "port",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "qualifiedName",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedFrom",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "replicatedTo",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            },
            new()
            {
                ExternalAttribute = "userDescription",
                AttributeOrigin = CatalogAttributeOriginEnum.ExternalAttribute,
                BrivitroField = ""
            }
        ];

    #endregion
}
