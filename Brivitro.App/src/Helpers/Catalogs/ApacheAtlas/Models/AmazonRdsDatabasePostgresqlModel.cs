/*
 * Describes, for catalog import, seven entity types of a PostgreSQL database on Amazon RDS and
 * where each type's incoming attributes land. GetModel builds a fresh list of seven CatalogModel
 * entries on each call. Each entry pairs a fixed external type GUID and external name with an
 * object type and one of the private static attribute maps below. MainObjectTypeCode repeats the
 * external name of the database entry. Every attribute entry has External origin, and most leave
 * BrivitroField empty; description and displayName map to Description and Title in every map, and
 * only the view and column maps add Definition or Datatype.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using System.Collections.Generic;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with two expression-bodied members and no fields or
    /// constructor. It holds no instance state, so every instance returns equal content. With no
    /// access modifier, the class is internal to its assembly. All lists it hands out are built on
    /// demand, so nothing is shared between calls or between instances.
    /// </summary>
    class AmazonRdsDatabasePostgresqlModel : ICatalogServiceModel
    {
        /// <summary>
        /// This string is identical to the ExternalName of the sixth GetModel entry, the one whose
        /// ObjectTypeValue is Database and whose attribute map is AwsRdsPostgresqlDbAttributes. The
        /// link rests only on the two literals being equal. Renaming either one without the other
        /// leaves this code naming no entry in the list GetModel returns.
        /// </summary>
        public string MainObjectTypeCode => "aws_rds_postgresql_db";

        /// <summary>
        /// Expression-bodied, so each call allocates a new outer list and reads each attribute map
        /// property once, which builds seven new attribute lists too. The entries run view, server,
        /// table, view column, schema, database, table column, in no parent-child order.
        /// ObjectTypeValue repeats: server and schema are both Schema, and the two column entries
        /// are both Column. So only ExternalTypeGuid and ExternalName tell all seven apart. The
        /// schema entry alone sets ParentExternalTypeGuid, and its value is the table entry's
        /// ExternalTypeGuid, so editing that GUID means editing both places.
        /// </summary>
        public List<CatalogModel> GetModel() =>
            new List<CatalogModel>()
            {
                new CatalogModel()
                {
                    // First of the seven entries. Each entry repeats the same ExternalServiceType
                    // literal and sets IsImported to true, so changing either means editing all
                    // seven. This view entry is the only one typed View. Its map is the only one
                    // that carries viewDefinition with a non-empty target. The GUID literal is
                    // copied as given and must stay distinct from the other six for the entries to
                    // remain distinguishable.
                    ExternalTypeGuid = "c7283e91-e5b6-32dd-afb5-78f5c5b784fe",
                    ExternalName = "aws_rds_postgresql_view",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsPostgresqlViewAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View,
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "f072ee62-26bf-c3b1-9bc6-32204fa16d4a",
                    ExternalName = "aws_rds_postgresql_server",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsPostgresqlServerAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "3e3ed45e-7845-3bcc-3ae8-ca4f0f127d0b",
                    ExternalName = "aws_rds_postgresql_table",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsPostgresqlTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "ffe0e6b1-f3fd-fc5c-2360-5c1fdad50d76",
                    ExternalName = "aws_rds_postgresql_view_column",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsPostgresqlViewColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "48c227af-afdd-64d4-9534-2710c1cfa053",
                    ExternalName = "aws_rds_postgresql_schema",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    ParentExternalTypeGuid = "3e3ed45e-7845-3bcc-3ae8-ca4f0f127d0b",
                    AttributesMapping = AwsRdsPostgresqlSchemaAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "109e4b44-55f4-88eb-93e7-d0d4776d48b8",
                    ExternalName = "aws_rds_postgresql_db",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsPostgresqlDbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "9c937132-973e-d304-46b7-2625c7278c73",
                    ExternalName = "aws_rds_postgresql_table_column",
                    ExternalServiceType = "Amazon RDS Database (PostgreSQL)",
                    IsImported = true,
                    AttributesMapping = AwsRdsPostgresqlTableColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
            };

        /// <summary>
        /// Attribute map for views. Only three of the nine attributes name a target field:
        /// description goes to Description, displayName to Title, and viewDefinition to Definition.
        /// The remaining six are listed with an empty BrivitroField, so they name no target field
        /// here. This property, like the other attribute maps below, returns a new list on each
        /// access.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlViewAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // The description and displayName pair opens or sits near the top of every map
                    // in this file and always targets Description and Title. By contrast,
                    // userDescription is a separate key and is always listed with an empty
                    // BrivitroField. Of this map's nine entries, exactly three carry a target:
                    // these first two and viewDefinition at the end.
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "viewDefinition",
                    BrivitroField = "Definition",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };

        /// <summary>
        /// Attribute map for the server entry. Only description and displayName name target fields
        /// (Description and Title). The cloud-specific attributes accountId, awsTags, createTime,
        /// isPublicAccessibility and region are listed with an empty BrivitroField, as are the
        /// common ones.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlServerAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // The thirteen server keys are the fifteen database keys minus collation and
                    // ownerId, and they appear in the same alphabetical order. Because each map is
                    // its own literal list, adding a key common to servers and databases means
                    // adding it to both maps. As in the database map, only description and
                    // displayName carry a target here.
                    ExternalAttribute = "accountId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "awsTags",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "createTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "isPublicAccessibility",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "region",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };

        /// <summary>
        /// Table attribute map with ten entries, listed alphabetically by ExternalAttribute like
        /// every other map here. Its key set equals the schema map's nine keys plus tableType. Both
        /// maps pair ownerName with owner, whereas the database map uses ownerId instead of
        /// ownerName. Only the first two entries name a target field; the remaining eight,
        /// including tableType and ownerName, have an empty BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlTableAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // The table entry in GetModel, typed Table, is the one the schema entry points
                    // to through ParentExternalTypeGuid. These first two entries are the only ones
                    // in this map that carry a target field. For example, a table's displayName
                    // feeds Title, while its name and qualifiedName are listed but given no
                    // target.
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "ownerName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "tableType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };

        /// <summary>
        /// View column attribute map with nine entries. Its keys, targets and order are identical,
        /// entry for entry, to the table column map further down, and the two Column entries in
        /// GetModel use one map each. The maps are separate list literals with no shared source. An
        /// edit to one therefore does not reach the other and has to be repeated there if both
        /// column types should stay alike.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlViewColumnAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // data_type is the only key in this file written with an underscore rather
                    // than in camelCase, and it appears only in the two column maps. It is also
                    // the only source for the Datatype target. Together with description and
                    // displayName, it gives three targeted entries out of nine; the six entries
                    // after them have empty targets.
                    ExternalAttribute = "data_type",
                    BrivitroField = "Datatype",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };

        /// <summary>
        /// Schema attribute map with nine entries: the table map's keys without tableType, in the
        /// same alphabetical order. GetModel uses it for the schema entry, which is the only entry
        /// with a ParentExternalTypeGuid. The server entry is also typed Schema but has its own
        /// thirteen-key map. So the two Schema entries differ in which attributes they list.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlSchemaAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // Only this entry and displayName carry a target in the schema map, so two of
                    // its nine keys map to a field. The other seven keep an empty BrivitroField,
                    // including owner, ownerName and qualifiedName.
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "ownerName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };

        /// <summary>
        /// Database attribute map, the largest here at fifteen entries. GetModel uses it for the
        /// entry whose ExternalName equals MainObjectTypeCode. Its keys are the server map's
        /// thirteen plus collation and ownerId, interleaved alphabetically. Despite its size, only
        /// description and displayName name a target field, so thirteen entries stay empty.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlDbAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // The cloud account and tag keys at the top of this map match those in the
                    // server map. Both are listed with an empty BrivitroField.
                    ExternalAttribute = "accountId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "awsTags",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "collation",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "createTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "isPublicAccessibility",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "ownerId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "region",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };

        /// <summary>
        /// Table column attribute map with nine entries, the last one referenced by GetModel. It
        /// matches the view column map key for key and target for target. A column typed Column
        /// therefore gets the same three targets, Datatype, Description and Title, whether it
        /// belongs to a view or a table.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRdsPostgresqlTableColumnAttributes =>
            new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // The same key and target as in the view column map, kept as a separate
                    // literal here. With description and displayName, this gives three targeted
                    // entries. The six that follow, name through userDescription, have an empty
                    // BrivitroField in both column maps.
                    ExternalAttribute = "data_type",
                    BrivitroField = "Datatype",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.External,
                },
            };
    }
}
