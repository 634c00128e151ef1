/*
 * Describes how seven Amazon RDS SQL entity types from an Apache Atlas catalog map onto Brivitro
 * catalog objects. GetModel returns one CatalogModel per external type. Each entry has a fixed
 * type guid, its external name, a shared service label, IsImported set to true, an ObjectType
 * value and one of the private attribute lists below. Each attribute list pairs an external
 * attribute name with a BrivitroField, and that field is empty for most entries. No state is kept:
 * every call builds new objects from constant values, so members can be read in any order and any
 * number of times.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System.Collections.Generic;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Has no fields. The two public members and all seven private attribute properties compute
    /// their values when read, so every instance behaves the same and no call can affect a later
    /// one.
    /// </summary>
    internal class AmazonRdsDatabaseSqlModel : ICatalogServiceModel
    {
        /// <summary>
        /// This string equals the ExternalName of the last entry in GetModel, the one whose
        /// ObjectTypeValue is ObjectType.Database. If either string is renamed, the other must be
        /// renamed with it to keep them equal.
        /// </summary>
        public string MainObjectTypeCode => "aws_rds_sql_db";

        /// <summary>
        /// Builds a new list of seven entries on each call, in this order: server, table, view,
        /// table column, schema, view column, database. Each AttributesMapping assignment reads an
        /// expression-bodied property, which creates a new list at that moment. No two entries
        /// share a list instance, and no two calls do either, so a caller may change a returned
        /// list or mapping without affecting later calls. Only the schema entry sets
        /// ParentExternalTypeGuid; the other six leave it unset.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The target type is List<CatalogModel>, so this collection expression produces a List
            // with exactly seven elements. The inline markers label only the first entry and the
            // schema entry; the list is flat, with no nesting between entries.
            return
            [
                //SERVER
                new()
                {
                    // Every entry repeats this same ExternalServiceType text and sets IsImported
                    // to true. The seven ExternalTypeGuid strings are all different from one
                    // another, so a new entry needs its own guid rather than a copy of an existing
                    // one.
                    ExternalTypeGuid = "e29df599-39c4-a94b-f197-369b0dda072a", ExternalName = "aws_rds_sql_server", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlServerAttributes,
                    ObjectTypeValue = ObjectType.Schema
                },
                new()
                {
                    ExternalTypeGuid = "d48fca67-2173-978d-b96b-4cfe9fa57c77", ExternalName = "aws_rds_sql_table", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlTableAttributes,
                    ObjectTypeValue = ObjectType.Table
                },
                new()
                {
                    ExternalTypeGuid = "ddd4029d-68b9-bde5-fab5-6d9b98be5520", ExternalName = "aws_rds_sql_view", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlViewAttributes,
                    ObjectTypeValue = ObjectType.View
                },
                new()
                {
                    ExternalTypeGuid = "75876459-27d4-4d98-3ef1-13c2e21416d2", ExternalName = "aws_rds_sql_table_column", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlTableColumnAttributes,
                    ObjectTypeValue = ObjectType.Column
                },
                //schema
                new()
                {
                    ExternalTypeGuid = "825fdc3c-febc-0834-5175-20403fcd80af", ExternalName = "aws_rds_sql_schema", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlSchemaAttributes,
                    ParentExternalTypeGuid = "d48fca67-2173-978d-b96b-4cfe9fa57c77",
                    ObjectTypeValue = ObjectType.Schema
                },
                //end schema
                new()
                {
                    ExternalTypeGuid = "407c0b75-bf4b-8ee5-ade4-b0d9b7bff712", ExternalName = "aws_rds_sql_view_column", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlViewColumnAttributes,
                    ObjectTypeValue = ObjectType.Column
                },
                new()
                {
                    ExternalTypeGuid = "1b64636b-75a8-e3d5-1770-649d96959b5e", ExternalName = "aws_rds_sql_db", ExternalServiceType = "Amazon RDS Database (SQL)",
                    IsImported = true, AttributesMapping = AwsRdsSqlDbAttributes,
                    ObjectTypeValue = ObjectType.Database
                },
            ];
        }

        /// <summary>
        /// In every list only "description" goes to Description and "displayName" goes to Title.
        /// Each other entry has an empty BrivitroField, so it is listed but fills no field. Server
        /// and database attributes are the only ones that include accountId, awsTags and region.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlServerAttributes =>
        [
            new() { ExternalAttribute = "accountId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "isPublicAccessibility", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
        /// <summary>
        /// Holds 12 entries, with every AttributeOrigin set to CatalogAttribute as in all the
        /// lists. Compared with the server list it adds modifiedTime, objectType and principalId,
        /// and it drops accountId, awsTags, isPublicAccessibility and region. Like every list here,
        /// the entries are in alphabetical order of ExternalAttribute. For example, a table whose
        /// description is "orders" and displayName is "Orders" sets Description to "orders" and
        /// Title to "Orders", while its modifiedTime is listed but reaches no field.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlTableAttributes =>
        [
            new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "objectType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "principalId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
        /// <summary>
        /// Holds the same 12 entries, in the same order, as the table list. Because it is a
        /// separate property that builds its own list, a change made to one of the two lists does
        /// not carry over to the other and has to be repeated there if both are meant to stay
        /// alike.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlViewAttributes =>
        [
            new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "objectType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "principalId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
        /// <summary>
        /// Table column attributes are the only ones besides view columns that fill Datatype and
        /// DataLength, from "data_type" and "length". "data_type" is the only snake_case name here,
        /// so it must be kept as it is rather than camel-cased like the others. precision and scale
        /// are listed but have an empty BrivitroField, so under this mapping a decimal column's
        /// precision and scale never reach a field.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlTableColumnAttributes =>
        [
            new() { ExternalAttribute = "columnEncryptionKeyDatabaseName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "columnEncryptionKeyId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "data_type", BrivitroField = "Datatype", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "encryptionAlgorithmName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "encryptionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "encryptionTypeDesc", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "isHidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "isMasked", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "isXmlDocument", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "precision", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "systemTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "xmlCollectionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
        /// <summary>
        /// Holds 9 entries, the smallest list here. It has no createTime or modifiedTime, and
        /// schemaId appears in no other list. As elsewhere, description fills Description and
        /// displayName fills Title. The other seven names, including schemaId, have an empty
        /// BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlSchemaAttributes =>
        [
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "schemaId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
        /// <summary>
        /// Holds 16 entries. These are the 23 table column entries minus seven:
        /// columnEncryptionKeyDatabaseName, columnEncryptionKeyId, encryptionAlgorithmName,
        /// encryptionType, encryptionTypeDesc, isHidden and isMasked. It keeps the same data_type
        /// to Datatype and length to DataLength pairs. For example, a view column with data_type
        /// "int", length 4, precision 10 and scale 0 fills Datatype with "int" and DataLength with
        /// 4. Precision and scale are listed but fill no field, as in the table column list.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlViewColumnAttributes =>
        [
            new() { ExternalAttribute = "data_type", BrivitroField = "Datatype", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "isXmlDocument", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "precision", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "systemTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "xmlCollectionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
        /// <summary>
        /// Holds 16 entries: the 13 server names plus collation, compatibilityLevel and ownerSid.
        /// This is the mapping attached to the entry whose ExternalName matches MainObjectTypeCode.
        /// Of these, description goes to Description and displayName goes to Title; the other
        /// fourteen, including accountId, awsTags and region, have an empty BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsSqlDbAttributes =>
        [
            new() { ExternalAttribute = "accountId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "collation", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "compatibilityLevel", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "isPublicAccessibility", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "ownerSid", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.CatalogAttribute},
        ];
    }
}
