/*
 * Fixed data that describes how eight MySQL entity types from an external catalog map onto local
 * object types, and which external attributes fill which local fields. GetModel builds one
 * CatalogModel per external type and gives each one an attribute list from one of the private
 * static properties below. Each of those properties is expression-bodied, so every read builds a
 * new list, and so does every GetModel call. No state is shared between calls, and nothing here
 * depends on call order. The only link between entries is a GUID string: the view query entry
 * names the view entry as its parent.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models {
	/// <summary>
	/// The class has no access modifier, so it is internal to its assembly. It has no fields and no
	/// constructor, and all of its output comes from literals, so any two instances return equal
	/// data.
	/// </summary>
	class MysqlModel : ICatalogServiceModel
	{
		/// <summary>
		/// "mysql_db" is the ExternalName of the entry that GetModel maps to ObjectType.Schema, not
		/// of the mysql_server entry mapped to Database. If that entry's ExternalName is renamed
		/// without also changing this value, no entry in the list carries this code.
		/// </summary>
		public string MainObjectTypeCode => "mysql_db";

		/// <summary>
		/// Returns eight entries in a fixed order that follows neither name nor hierarchy, and each
		/// uses ExternalServiceType "MySQL". Two local types each receive two external types: table
		/// and view columns both map to Column, and query and view query both map to Process. A
		/// change to one of a pair does not carry over to the other.
		/// </summary>
		public List<CatalogModel> GetModel() {
			// A new list and new CatalogModel objects are built on each call. A caller may add,
			// remove or edit entries without affecting what the next call returns.
			return new List<CatalogModel> {
				new CatalogModel
				{
					// ExternalTypeGuid values are plain string literals, with no check here for
					// format or uniqueness, and the eight in this list are distinct. An entry's ID
					// that another entry uses as ParentExternalTypeGuid must be edited in both
					// places, or the link matches nothing.
					ExternalTypeGuid = "77e60602-7bd3-44d5-82f1-3affaca48604",
					ExternalName = "mysql_query",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlQueryAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
				},
				new CatalogModel
				{
					ExternalTypeGuid = "5dbe1573-b3a0-76b7-91ab-19264a1a4b7c",
					ExternalName = "mysql_table_column",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlTableColumnAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
				},
				new CatalogModel
				{
					ExternalTypeGuid = "b0d66db9-568b-dff9-db97-f6a38d9c1688",
					ExternalName = "mysql_view_query",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlViewQueryAttributes,
					ParentExternalTypeGuid = "fd311994-23d5-7e7e-0a84-161314141513",
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
				},
				new CatalogModel
				{
					ExternalTypeGuid = "fd311994-23d5-7e7e-0a84-161314141513",
					ExternalName = "mysql_view",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlViewAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
				},
				new CatalogModel
				{
					ExternalTypeGuid = "e38c5800-f55d-8161-5ce6-2e6df6c36991",
					ExternalName = "mysql_server",
					ExternalServiceType = "MySQL",
					IsImported = false,
					AttributesMapping = MysqlServerAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
				},
				new CatalogModel
				{
					ExternalTypeGuid = "2971923f-d31a-442b-9d76-4d60a09fb98e",
					ExternalName = "mysql_table",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlTableAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
				},
				new CatalogModel
				{
					ExternalTypeGuid = "8aaefb2c-76ac-63fc-209c-45f21985713a",
					ExternalName = "mysql_db",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlDbAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
				},
				new CatalogModel
				{
					ExternalTypeGuid = "9a1c604f-5a3c-e22c-8028-f38e49e0c121",
					ExternalName = "mysql_view_column",
					ExternalServiceType = "MySQL",
					IsImported = true,
					AttributesMapping = MysqlViewColumnAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
				}
			};
		}
		/// <summary>
		/// Attribute list for the mysql_query type. Only three catalog attributes reach a field
		/// here: description becomes Description, displayName becomes Title, and query becomes
		/// Definition. Every other listed attribute has an empty BrivitroField, so it is named but
		/// fills nothing.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlQueryAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// An empty BrivitroField leaves this attribute unmapped. Every entry in all the
				// lists uses AttributeOrigin None.
				ExternalAttribute = "columnMapping",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "errorMessage",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "inputs",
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
				ExternalAttribute = "outputs",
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
				ExternalAttribute = "query",
				BrivitroField = "Definition",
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
				ExternalAttribute = "status",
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
		/// Attribute list for mysql_table_column, and the view-column list further down repeats it
		/// entry for entry. dataType fills Datatype and length fills DataLength. Other column
		/// attributes such as scale and ordinalPosition are listed with an empty BrivitroField, so
		/// they fill nothing.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlTableColumnAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// Of all the lists in this class, only the two column lists name Datatype or
				// DataLength as targets. Entries in every list are sorted alphabetically by
				// ExternalAttribute, so lists of the same shape can be compared line by line.
				ExternalAttribute = "dataType",
				BrivitroField = "Datatype",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "length",
				BrivitroField = "DataLength",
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
				ExternalAttribute = "scale",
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
		/// Matches MysqlQueryAttributes entry for entry: the same fourteen external attributes,
		/// with description, displayName and query as the only ones that have a target. It is a
		/// separate property, so an edit to the query list is not reflected here unless it is
		/// repeated. Its owning entry is the only one in GetModel with a ParentExternalTypeGuid,
		/// and that value equals the mysql_view entry's ExternalTypeGuid.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlViewQueryAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// columnMapping, errorMessage, inputs, outputs and status appear only in this list
				// and the query list, and they are unmapped in both. The process-specific
				// attribute that does fill a field is query, which supplies Definition.
				ExternalAttribute = "columnMapping",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "errorMessage",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "inputs",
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
				ExternalAttribute = "outputs",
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
				ExternalAttribute = "query",
				BrivitroField = "Definition",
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
				ExternalAttribute = "status",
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
		/// Eleven entries. Here Definition is filled from viewDefinition rather than from query, so
		/// a view and the view query that points to it each fill Definition from their own
		/// attribute. isUpdatable appears in no other list, and modifiedTime is shared only with
		/// the table list. Both are unmapped.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlViewAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// description maps to Description in all eight lists, while userDescription is
				// listed everywhere with an empty BrivitroField. Only description reaches the
				// local Description field for any type.
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "isUpdatable",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "modifiedTime",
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
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "viewDefinition",
				BrivitroField = "Definition",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			}
		};

		/// <summary>
		/// Holds the same eight external attributes as MysqlDbAttributes, in the same order, with
		/// only description and displayName filled. Its owning mysql_server entry is the only one
		/// with IsImported false, and it maps to ObjectType.Database. The mysql_db entry maps to
		/// Schema.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlServerAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// displayName feeds Title in every list. name and qualifiedName are never given a
				// target anywhere in this class, so Title depends on displayName alone, and an
				// entity with no displayName gets no Title from these mappings.
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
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
		/// Attribute list for mysql_table. Only description and displayName fill fields.
		/// tableComment, createTime and modifiedTime are listed with an empty BrivitroField, so they
		/// fill nothing.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlTableAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// createTime and tableComment appear in this list and nowhere else in the class.
				// Of the type-specific attributes, none is mapped. The entries that fill anything
				// are description and displayName, the same pair as for server and db.
				ExternalAttribute = "createTime",
				BrivitroField = "",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "modifiedTime",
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
				ExternalAttribute = "tableComment",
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
		/// Backs the entry named by MainObjectTypeCode, which maps to ObjectType.Schema. It lists
		/// eight attributes identical to MysqlServerAttributes and has none specific to a database.
		/// It is still a separate property, so the server and db lists can diverge without touching
		/// each other.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlDbAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// As in the server list, description and displayName are the only entries with a
				// target. The remaining six name external attributes that stay unmapped for this
				// type.
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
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
		/// Matches MysqlTableColumnAttributes entry for entry: twelve attributes, with dataType,
		/// description, displayName and length filled. It is a separate property, so a change to
		/// the table column mapping has to be repeated here to keep both column types the same.
		/// </summary>
		private static List<CatalogAttributesModel> MysqlViewColumnAttributes => new List<CatalogAttributesModel>
		{
			new CatalogAttributesModel
			{
				// scale and ordinalPosition stay unmapped here as well. Datatype and DataLength
				// are therefore the only local fields that describe a view column's type, just as
				// for table columns.
				ExternalAttribute = "dataType",
				BrivitroField = "Datatype",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "description",
				BrivitroField = "Description",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "displayName",
				BrivitroField = "Title",
				AttributeOrigin = CatalogAttributeOriginEnum.None
			},
			new CatalogAttributesModel
			{
				ExternalAttribute = "length",
				BrivitroField = "DataLength",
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
				ExternalAttribute = "scale",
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
