/*
 * Declares, for relational-database catalog objects, which external type maps to which internal
 * object type and which external attributes are carried for each. GetModel assembles six
 * CatalogModel entries. Each is tagged with service type "rdbms", marked as imported, and linked
 * to one of six private static properties that supply its attribute list. Those properties hold no
 * shared state: every read builds a new list, and every GetModel call builds new entries, so a
 * caller that edits what it receives changes only its own copy. Nothing here reads input or can
 * fail, and the output is the same fixed data on every call.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
	/// <summary>
	/// The class has no fields and no constructor logic, so every instance returns identical data
	/// and instances are interchangeable. All content lives in the initializers below.
	/// </summary>
	class RdbmsModel : ICatalogServiceModel
	{
		/// <summary>
		/// Returns exactly six entries, in the order foreign key, instance, index, db, column,
		/// table. ExternalName and ObjectTypeValue form the pairing, for example rdbms_instance
		/// with Server and rdbms_foreign_key with Constraint. Adding a type means adding both an
		/// entry here and a matching attribute property below.
		/// </summary>
		public List<CatalogModel> GetModel()
		{
			// Each AttributesMapping initializer calls a property getter, so all six attribute
			// lists are built during this initializer, once per GetModel call. The result is 72
			// attribute entries in total: 8 + 16 + 11 + 10 + 14 + 13.
			var objectsList = new List<CatalogModel>()
			{
                new CatalogModel()
				{
					// The six ExternalTypeGuid literals are distinct fixed strings, one per
					// ExternalName. When editing an entry, keep each string with the name it sits
					// beside, because nothing in this class checks or derives the pairing.
					ExternalTypeGuid = "9cf968fe-8486-adf1-25d1-78e0dfb97526",
					ExternalName = "rdbms_foreign_key",
					ExternalServiceType = "rdbms",
					IsImported = true,
					AttributesMapping = RdbmsForeignKeyattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Constraint
                },
				new CatalogModel()
				{
					ExternalTypeGuid = "2def89e0-47f6-05c0-be55-0f65170dfed2",
					ExternalName = "rdbms_instance",
					ExternalServiceType = "rdbms",
					IsImported = true,
					AttributesMapping = RdbmsInstanceattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Server
                },
				new CatalogModel()
				{
					ExternalTypeGuid = "4cebf28b-b05e-f88d-1985-1f4ffa4714ef",
					ExternalName = "rdbms_index",
					ExternalServiceType = "rdbms",
					IsImported = true,
					AttributesMapping = RdbmsIndexattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Index
                },
				new CatalogModel()
				{
					ExternalTypeGuid = "c997628f-938b-c318-12ef-382539ebfa1a",
					ExternalName = "rdbms_db",
					ExternalServiceType = "rdbms",
					IsImported = true,
					AttributesMapping = RdbmsDbattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Database
                },
				new CatalogModel()
				{
					ExternalTypeGuid = "1a2c2380-caf9-cd7e-d448-571e8ad8724c",
					ExternalName = "rdbms_column",
					ExternalServiceType = "rdbms",
					IsImported = true,
					AttributesMapping = RdbmsColumnattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Column
                },
				new CatalogModel()
				{
					ExternalTypeGuid = "fb72a861-d39e-7a9f-0471-a36e4527eb8b",
					ExternalName = "rdbms_table",
					ExternalServiceType = "rdbms",
					IsImported = true,
					AttributesMapping = RdbmsTableattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Table
                },
            };
			// The list is created inside the method and not cached, so two calls return two
			// separate lists whose contents are equal.
			return objectsList;
		}
		/// <summary>
		/// The expression body returns string.Empty, a non-null, zero-length string, on every read.
		/// Its value does not depend on which entries GetModel returns.
		/// </summary>
		public string MainObjectTypeCode => string.Empty;

		/// <summary>
		/// Holds 8 entries: description, displayName, name, owner, qualifiedName, replicatedFrom,
		/// replicatedTo and userDescription. These are exactly the eight names that appear in all
		/// six lists, so every other list is this set plus its own additions.
		/// </summary>
		private static List<CatalogAttributesModel> RdbmsForeignKeyattributes
		{
			// A static getter that allocates on each read: two reads produce two distinct lists,
			// so comparing results by reference never finds them equal.
			get
			{
				// Entries in every list here are sorted alphabetically by ExternalAttribute.
				// Keeping that order when inserting a name makes it easy to see which of the
				// shared eight a list contains.
				var RdbmsForeignKeyattributesList = new List<CatalogAttributesModel>()
				{
                    new CatalogAttributesModel()
					{
						// BrivitroField is left as an empty string on every entry here, so no
						// attribute is bound to a named field by this model.
						ExternalAttribute = "description",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
                };
				// Returned directly, without copying or caching, to whichever GetModel entry
				// requested it.
				return RdbmsForeignKeyattributesList;
			}
		}
		/// <summary>
		/// The largest list, with 16 entries: the shared eight plus cloudOrOnPrem, comment,
		/// contact_info, hostname, platform, port, protocol and rdbms_type. It backs the entry
		/// whose object type is Server.
		/// </summary>
		private static List<CatalogAttributesModel> RdbmsInstanceattributes
		{
			// Built anew on each read, like the other attribute properties, so GetModel's instance
			// entry never shares a list with another call.
			get
			{
				// The names are stored as literal strings with their mixed casing and underscores
				// intact, for example contact_info next to cloudOrOnPrem. Any comparison against
				// them works only if the casing stays exactly as written.
				var RdbmsInstanceattributesList = new List<CatalogAttributesModel>()
				{
                    new CatalogAttributesModel()
					{
						// AttributeOrigin is set to Catalog on every entry in all six lists. No
						// entry in this class uses another origin value.
						ExternalAttribute = "cloudOrOnPrem",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "comment",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "contact_info",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "hostname",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "platform",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "port",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "protocol",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "rdbms_type",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
                };
				// Returns the 16-entry list to the instance entry built in GetModel.
				return RdbmsInstanceattributesList;
			}
		}
		/// <summary>
		/// Holds 11 entries: the shared eight plus comment, index_type and isUnique. It is paired
		/// with the Index object type.
		/// </summary>
		private static List<CatalogAttributesModel> RdbmsIndexattributes
		{
			// Allocates a new list per read, so the getter has no side effects and may be read in
			// any order relative to the other properties.
			get
			{
				// isUnique appears here and in no other list, and index_type is likewise found
				// only in this list.
				var RdbmsIndexattributesList = new List<CatalogAttributesModel>()
				{
                    new CatalogAttributesModel()
					{
						ExternalAttribute = "comment",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "index_type",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "isUnique",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
                };
				// The caller receives its own instance of this list.
				return RdbmsIndexattributesList;
			}
		}
		/// <summary>
		/// Holds 10 entries: the shared eight plus contact_info and prodOrOther. It is paired with
		/// the Database object type.
		/// </summary>
		private static List<CatalogAttributesModel> RdbmsDbattributes
		{
			// The getter's result depends on nothing outside its own initializer, so every read
			// yields the same ten names in the same order.
			get
			{
				// prodOrOther appears only in this list, while contact_info is also found in the
				// instance and table lists.
				var RdbmsDbattributesList = new List<CatalogAttributesModel>()
				{
                    new CatalogAttributesModel()
					{
						// contact_info keeps its underscore, unlike the camel-cased names such as
						// displayName. Spellings in every list are preserved exactly as given.
						ExternalAttribute = "contact_info",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "prodOrOther",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
                };
				// Returns the 10-entry list to GetModel's db entry.
				return RdbmsDbattributesList;
			}
		}
		/// <summary>
		/// Holds 14 entries: the shared eight plus comment, data_type, default_value, isNullable,
		/// isPrimaryKey and length. It is paired with the Column object type.
		/// </summary>
		private static List<CatalogAttributesModel> RdbmsColumnattributes
		{
			// A fresh list per read. Changing an entry's BrivitroField on one returned list leaves
			// later reads unaffected.
			get
			{
				// Of the six lists, this one has the most type-specific additions after the
				// instance list, which adds eight to this list's six.
				var RdbmsColumnattributesList = new List<CatalogAttributesModel>()
				{
                    new CatalogAttributesModel()
					{
						// comment opens this list as well as the index, table and instance lists,
						// but it is absent from the foreign key and db lists.
						ExternalAttribute = "comment",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "data_type",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "default_value",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "isNullable",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "isPrimaryKey",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "length",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
                };
				// Returns the 14-entry list to the column entry built in GetModel.
				return RdbmsColumnattributesList;
			}
		}
		/// <summary>
		/// Holds 13 entries: the shared eight plus comment, contact_info, createTime, name_path and
		/// type. It is paired with the Table object type.
		/// </summary>
		private static List<CatalogAttributesModel> RdbmsTableattributes
		{
			// Like its siblings, the getter allocates and returns a new list with no caching or
			// shared field behind it.
			get
			{
				// name and name_path are separate entries; alphabetical order places the shorter
				// name first because it is a prefix of the longer one.
				var RdbmsTableattributesList = new List<CatalogAttributesModel>()
				{
                    new CatalogAttributesModel()
					{
						// comment and contact_info sit together here as they do in the instance
						// list, and both lists keep the same alphabetical order for them.
						ExternalAttribute = "comment",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "contact_info",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "createTime",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name_path",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "type",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog
					},
                };
				// Returns the 13-entry list to the table entry in GetModel, which is the last of
				// the six entries that GetModel builds.
				return RdbmsTableattributesList;
			}
		}
	}
}
