/*
 * Describes how six external entity kinds for a MySQL database on Amazon RDS, as crawled from
 * Apache Atlas, map onto the app's catalog object types and documentation fields. GetModel returns
 * one CatalogModel per kind, each carrying a GUID, the external type name, a shared service label
 * and the object type it becomes. Each model points at one of the private static attribute lists,
 * which pair an external attribute name with a target field name and tag every entry as crawled
 * from Apache Atlas. The class keeps no state, because every call and every property read builds
 * new lists and objects, so callers need no particular order of calls.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel through its two members, MainObjectTypeCode and GetModel. It
    /// has no fields and no constructor logic, so any number of instances behave the same and can
    /// be created or shared freely.
    /// </summary>
    internal class AmazonRdsDatabaseMysqlModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same text as the ExternalName of the first entry built by GetModel, the
        /// database kind. If either string is renamed, the other must be renamed with it, or the
        /// code will name a main type that no entry in the model carries.
        /// </summary>
        public string MainObjectTypeCode { get { return "aws_rds_mysql_db"; } }

        /// <summary>
        /// Builds a new list of six models on every call. The AttributesMapping values come from
        /// getters that also build new lists, so a caller that edits the returned models or their
        /// mappings changes nothing seen by later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The entries run from the database down through server, view, table, table column and
            // view column. Two entries map to ObjectType.Column, and only their ExternalName, GUID
            // and attribute list tell them apart. The server kind maps to ConnectionString, not to
            // a server type.
            return
            [
                new()
                {
                    // Each of the six entries has its own distinct GUID string, written here as a
                    // literal. All six share the same ExternalServiceType label and set IsImported
                    // to true, so only the GUID, ExternalName, attribute list and ObjectTypeValue
                    // differ between them.
                    ExternalTypeGuid = "fa772dab-96bb-71b9-44fb-f7f7b901f3fa",
                    ExternalName = "aws_rds_mysql_db",
                    ExternalServiceType = "Amazon RDS Database (MySQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsMysqlDdbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new()
                {
                    ExternalTypeGuid = "e3113481-36ac-9d50-2929-69dc81028cf8",
                    ExternalName = "aws_rds_mysql_server",
                    ExternalServiceType = "Amazon RDS Database (MySQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsMysqlServerAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ConnectionString
                },
                new()
                {
                    ExternalTypeGuid = "e0e2b7f2-30ec-2d9f-14cb-d42631a7a64a",
                    ExternalName = "aws_rds_mysql_view",
                    ExternalServiceType = "Amazon RDS Database (MySQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsMysqlViewAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new()
                {
                    ExternalTypeGuid = "b8e3709e-1582-5ca2-7802-601747609a3f",
                    ExternalName = "aws_rds_mysql_table",
                    ExternalServiceType = "Amazon RDS Database (MySQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsMysqlTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new()
                {
                    ExternalTypeGuid = "2270316b-f4ee-1dbe-dce8-77f4a9263cf4",
                    ExternalName = "aws_rds_mysql_table_column",
                    ExternalServiceType = "Amazon RDS Database (MySQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsMysqlTableColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new()
                {
                    ExternalTypeGuid = "b52cb22e-206d-5d1e-9823-a77dc1c86e4b",
                    ExternalName = "aws_rds_mysql_view_column",
                    ExternalServiceType = "Amazon RDS Database (MySQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsMysqlViewColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                }
            ];
        }

        /// <summary>
        /// Attributes crawled for the database kind. An empty BrivitroField keeps the attribute
        /// known to the mapping without copying it into any documentation field. Only description,
        /// which goes to Description, and displayName, which goes to Title, are carried over.
        /// </summary>
        private static List<Model.Data.Catalogs.CatalogAttributesModel> AwsRdsMysqlDdbAttributes
        {
            // Used only by the database entry in GetModel. The list has 15 entries in alphabetical
            // order by ExternalAttribute. It is the widest list in the class, because it is the
            // only one besides the server list with account, region and tag attributes, and the
            // only one with catalogName and schemaName.
            get
            {
                // The collection expression creates a new list with new entry objects on each read
                // of the property, so two reads never return the same instance.
                return
                [
                    new()
                    {
                        // Every entry in this list uses the ApacheAtlasCrawled origin. Adding an
                        // entry with a different origin would make it the only exception in the
                        // whole class.
                        ExternalAttribute = "accountId",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "awsTags",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "catalogName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "isPublicAccessibility",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "region",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "schemaName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    }
                ];

            }
        }
        /// <summary>
        /// Used only by the server entry, which GetModel maps to ConnectionString. It holds 13
        /// entries, the database list minus catalogName and schemaName, in the same alphabetical
        /// order. As in the database list, only description and displayName have a target field:
        /// description goes to Description and displayName goes to Title.
        /// </summary>
        private static List<Model.Data.Catalogs.CatalogAttributesModel> AwsRdsMysqlServerAttributes
        {
            // Like the other attribute getters, this property has no setter or backing field, so
            // the mapping can only be changed by editing the list below.
            get
            {
                // A new list is built on each read, so the server mapping held by one CatalogModel
                // is never the same object as the mapping in another model or in a later call.
                return
                [
                    new()
                    {
                        // accountId, awsTags, isPublicAccessibility and region appear here and in
                        // the database list but in none of the view, table or column lists, so
                        // they are kept only at server and database level.
                        ExternalAttribute = "accountId",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "awsTags",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "isPublicAccessibility",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "region",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    }
                ];
            }
        }
        /// <summary>
        /// Used only by the view entry in GetModel. It holds 11 entries in alphabetical order.
        /// Unlike the database and server lists, it has no account, region, tag or creation time
        /// attributes, and it adds definer, isUpdatable and viewDefinition, all of which leave the
        /// target field empty.
        /// </summary>
        private static List<Model.Data.Catalogs.CatalogAttributesModel> AwsRdsMysqlViewAttributes
        {
            // Every read returns a fresh list of 11 entries, and nothing is cached between reads.
            get
            {
                // Only two entries carry a target field: description goes to Description and
                // displayName goes to Title. The other nine, including viewDefinition, pair the
                // external name with an empty BrivitroField.
                return
                [
                    new()
                    {
                        // definer and viewDefinition are kept for views only, since no other list
                        // in this class names them.
                        ExternalAttribute = "definer",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "isUpdatable",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "viewDefinition",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    }
                ];
            }
        }
        /// <summary>
        /// Used only by the table entry in GetModel. It holds 13 entries in alphabetical order. It
        /// shares createTime with the database and server lists and adds modifiedTime,
        /// tableComment, tableRows and tableType, which appear in no other list here.
        /// </summary>
        private static List<Model.Data.Catalogs.CatalogAttributesModel> AwsRdsMysqlTableAttributes
        {
            // Each read of the property builds the 13 table entries again, so callers receive an
            // independent list every time.
            get
            {
                // As in the view list, only description goes to Description and only displayName
                // goes to Title. tableComment and userDescription, though they read like
                // descriptive text, are given an empty BrivitroField and so feed neither field.
                return
                [
                    new()
                    {
                        // createTime is kept for tables but, like every entry with an empty
                        // BrivitroField, it fills no documentation field.
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "tableComment",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "tableRows",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "tableType",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    }
                ];
            }
        }
        /// <summary>
        /// Used only by the table column entry. It holds 12 entries in alphabetical order and is
        /// the first list that maps more than two attributes. Four entries have a target field:
        /// dataType goes to Datatype, description to Description, displayName to Title and
        /// ordinalPosition to Position.
        /// </summary>
        private static List<Model.Data.Catalogs.CatalogAttributesModel> AwsRdsMysqlTableColumnAttributes
        {
            // Every read builds a new list, so the table column mapping is a separate object from
            // the view column mapping even where the entries match.
            get
            {
                // columnKey and numericPrecision keep an empty BrivitroField, so key and precision
                // details are listed in the mapping but copied into no documentation field.
                return
                [
                    new()
                    {
                        // columnKey comes first only because the list is sorted by
                        // ExternalAttribute. The view column list starts with the same entry.
                        ExternalAttribute = "columnKey",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "dataType",
                        BrivitroField = "Datatype",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "numericPrecision",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "ordinalPosition",
                        BrivitroField = "Position",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    }
                ];
            }
        }
        /// <summary>
        /// Used only by the view column entry. Its 12 entries match the table column list name for
        /// name and target for target. A change to one of the two column lists is not applied to
        /// the other, because each getter builds its own entries.
        /// </summary>
        private static List<Model.Data.Catalogs.CatalogAttributesModel> AwsRdsMysqlViewColumnAttributes
        {
            // Like the other getters, this one has no cache, so each read returns new objects.
            get
            {
                // Both column kinds end up as ObjectType.Column, so keeping this list equal to the
                // table column list means a column gets the same Datatype, Position, Description
                // and Title handling whether it belongs to a table or a view.
                return
                [
                    new()
                    {
                        // Only dataType, ordinalPosition, description and displayName further down
                        // this list carry a field name. Every other entry leaves BrivitroField
                        // empty.
                        ExternalAttribute = "columnKey",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "dataType",
                        BrivitroField = "Datatype",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "numericPrecision",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "ordinalPosition",
                        BrivitroField = "Position",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    },
                    new()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = (CatalogAttributeOriginEnum.ApacheAtlasCrawled)
                    }
                ];
            }
        }
    }
}
