/*
 * Declares, as fixed data, the six Azure Database for MariaDB object types that an external
 * catalog can supply, and how each maps to a Brivitro object type and to documentation fields.
 * GetModel builds one CatalogModel per external type and points its AttributesMapping at one of
 * six static attribute-list properties. MainObjectTypeCode names which of those six entries is the
 * main type. Nothing is stored between calls, because every read builds fresh objects from
 * literals, so callers need no call order and share no state through this class.
 */
using Brivitro.Model.Data.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with no fields and no constructor logic, so any instance
    /// behaves the same as any other. Its answers come only from the literals below. Changing a
    /// mapping means editing a literal here, and it takes effect the next time GetModel or an
    /// attribute property is read.
    /// </summary>
    class AzureDatabaseForMariadbModel : ICatalogServiceModel
    {
        /// <summary>
        /// The code matches the ExternalName of the Database entry in GetModel
        /// ("azure_mariadb_db"), not the server entry, even though the server sits above the
        /// databases. If either string is renamed without the other, this code no longer names any
        /// entry in the returned list.
        /// </summary>
        public string MainObjectTypeCode => "azure_mariadb_db";

        /// <summary>
        /// Each call constructs a new outer list, six new CatalogModel objects and six new
        /// attribute lists, since the properties it reads are expression-bodied. A caller that
        /// adds, removes or edits entries in the result therefore changes only its own copy, and
        /// the next call returns the original values again.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Six entries follow, and all of them share the same ExternalServiceType string and
            // IsImported = true. Their order is view column, database, table column, view, server,
            // table, which follows neither containment nor name. Both column entries carry
            // ObjectType.Column and have attribute lists with identical contents. Only
            // ExternalTypeGuid and ExternalName tell them apart; ObjectTypeValue alone cannot.
            return new List<CatalogModel>()
            {
                new CatalogModel()
                {
                    // Each entry pairs a fixed GUID literal with an ExternalName of the form
                    // azure_mariadb_<kind>, and that pair is its identity in the mapping. Editing
                    // the GUID gives the entry a different type key while keeping the same name
                    // and attributes. The attribute property named on each entry is read at that
                    // moment, so every entry gets its own list.
                    ExternalTypeGuid = "128bd162-0c19-5441-ba2e-bb3426d148aa",
                    ExternalName = "azure_mariadb_view_column",
                    ExternalServiceType = "Azure Database for MariaDB",
                    IsImported = true,
                    AttributesMapping = AzureMariadbViewColumnAttributes,
                    ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Column,
                },

                new CatalogModel()
                {
                    ExternalTypeGuid = "26d00bed-1fbc-d46c-347f-b041943c3d84",
                    ExternalName = "azure_mariadb_db",
                    ExternalServiceType = "Azure Database for MariaDB",
                    IsImported = true,
                    AttributesMapping = AzureMariadbDbAttributes,
                    ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Database
                },

                new CatalogModel()
                {
                    ExternalTypeGuid = "c36bdfc4-5840-704b-0506-5aef7cfbd46c",
                    ExternalName = "azure_mariadb_table_column",
                    ExternalServiceType = "Azure Database for MariaDB",
                    IsImported = true,
                    AttributesMapping = AzureMariadbTableColumnAttributes,
                    ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Column,
                },

                new CatalogModel()
                {
                    ExternalTypeGuid = "1b13c108-e436-e8ee-15f4-b7a5c1607731",
                    ExternalName = "azure_mariadb_view",
                    ExternalServiceType = "Azure Database for MariaDB",
                    IsImported = true,
                    AttributesMapping = AzureMariadbViewAttributes,
                    ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.View,
                },

                new CatalogModel()
                {
                    ExternalTypeGuid = "45446cfe-cbcd-9730-f4fb-907cd975f2ce",
                    ExternalName = "azure_mariadb_server",
                    ExternalServiceType = "Azure Database for MariaDB",
                    IsImported = true,
                    AttributesMapping = AzureMariadbServerAttributes,
                    ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.CatalogGroup,
                },

                new CatalogModel()
                {
                    ExternalTypeGuid = "b7ccb5d7-5734-3194-b0ca-a4eee31e282a",
                    ExternalName = "azure_mariadb_table",
                    ExternalServiceType = "Azure Database for MariaDB",
                    IsImported = true,
                    AttributesMapping = AzureMariadbTableAttributes,
                    ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Table,
                },
            };
        }
        #region Private properties

        /// <summary>
        /// Attributes of a view column. Each property is expression-bodied, so every read builds a
        /// new list. Entries with BrivitroField set through nameof stay tied to the
        /// CatalogAttributeJsonModel property at compile time. The empty strings get no such check.
        /// </summary>
        static List<CatalogAttributesModel> AzureMariadbViewColumnAttributes => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // Only the two column lists start with dataType, which fills the Datatype
                    // field. The database, view, table and server lists have no dataType entry.
                    // Across all six lists the entries are sorted alphabetically by
                    // ExternalAttribute. For example, the view column list runs dataType,
                    // description, displayName, name, owner, qualifiedName, replicatedFrom,
                    // replicatedTo, userDescription: nine entries, of which three name a field.
                    ExternalAttribute = "dataType",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Datatype),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Description),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Title),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                 
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
            };


        /// <summary>
        /// The database list has eight entries, the view column list minus dataType. Only
        /// description and displayName name a field, and the other six keep an empty BrivitroField.
        /// Its contents are identical to the view and table lists, but each is a separate property,
        /// so a change meant for all three has to be made in each.
        /// </summary>
        static List<CatalogAttributesModel> AzureMariadbDbAttributes => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // description fills Description. userDescription, further down, has an empty
                    // BrivitroField, so of the two description-like attributes only this one
                    // reaches the Description field. In every list, every entry uses JsonAttstore
                    // as its origin, including the ones with an empty field name.
                    ExternalAttribute = "description",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Description),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Title),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                 
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
            };


        /// <summary>
        /// The table column list holds the same nine entries, in the same order, as the view column
        /// list: dataType, description and displayName name fields, and six entries are empty.
        /// Keeping it as its own property lets table columns and view columns diverge, but a shared
        /// change must be repeated in both.
        /// </summary>
        static List<CatalogAttributesModel> AzureMariadbTableColumnAttributes => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // dataType is mapped only for the two column types, to the Datatype field.
                    // Because the name comes from nameof, renaming or removing Datatype on
                    // CatalogAttributeJsonModel breaks the build here and in the view column list
                    // rather than silently dropping the mapping.
                    ExternalAttribute = "dataType",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Datatype),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Description),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Title),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                 
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
            };


        /// <summary>
        /// The view list matches the database and table lists entry for entry: eight attributes,
        /// two of them named (description to Description, displayName to Title). A view gets no
        /// dataType entry; its columns use the separate view column list with nine entries.
        /// </summary>
        static List<CatalogAttributesModel> AzureMariadbViewAttributes => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // displayName fills Title in all six lists, so the Title of every imported
                    // MariaDB object comes from this attribute. The name attribute, listed next,
                    // keeps an empty BrivitroField in every list and does not fill Title.
                    ExternalAttribute = "description",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Description),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Title),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                 
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
            };


        /// <summary>
        /// The server maps to CatalogGroup, not to Database, so it acts as the container above the
        /// databases. It is the only type that also carries location, resource group, subscription
        /// and creation time. Only location of these fills a field; the other three have an empty
        /// BrivitroField.
        /// </summary>
        static List<CatalogAttributesModel> AzureMariadbServerAttributes => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // An empty BrivitroField names no documentation field for this attribute. The
                    // attribute is still listed with its origin, so it stays part of the mapping
                    // without filling Title, Description or another named field.
                    ExternalAttribute = "createTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Description),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Title),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "location",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Location),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "resourceGroupName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "subscriptionId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
            };


        /// <summary>
        /// The table list is the last of the six and holds eight entries, the same set as the
        /// database and view lists. The per-type entry counts are 9, 8, 9, 8, 12 and 8, in the
        /// order the properties are declared: view column, database, table column, view, server,
        /// table. The server accounts for four of the extra entries.
        /// </summary>
        static List<CatalogAttributesModel> AzureMariadbTableAttributes => new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // description fills Description here too, and the field name is taken with
                    // nameof as in the other lists. Only description, displayName and, for
                    // columns, dataType name a field for a table and its columns. Every other
                    // listed attribute keeps an empty BrivitroField, as described for createTime
                    // in the server list.
                    ExternalAttribute = "description",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Description),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = nameof(CatalogAttributeJsonModel.Title),
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
                 
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.JsonAttstore
                },
            };
        #endregion
    }
}
