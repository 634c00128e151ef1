/*
 * Declares how PostgreSQL entity types from an external catalog map onto Brivitro objects, using
 * only fixed data and taking no runtime input. GetModel returns nine CatalogModel entries. Each
 * entry pairs an external type GUID and name with a Brivitro object type and an attribute mapping
 * list built by one of the private static properties below. Every property getter builds a new
 * list on each access, so each GetModel call hands out fresh objects that a caller may change
 * without affecting later calls. The class holds no state. MainObjectTypeCode names one of the
 * returned entries by its ExternalName.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
	/// <summary>
	/// Implements ICatalogServiceModel as a pure lookup table: there are no fields or constructor,
	/// and both public members return values built only from literals in this class. To support
	/// another PostgreSQL type, add a CatalogModel entry in GetModel and point its
	/// AttributesMapping at an attribute list property, either an existing one or a new one in the
	/// Attributes region.
	/// </summary>
	internal class PostgresqlModel : ICatalogServiceModel
	{
		/// <summary>
		/// Equals the ExternalName of the last entry returned by GetModel. The two strings are
		/// separate literals, so renaming one without the other leaves no entry in the list
		/// carrying this name.
		/// </summary>
		public string MainObjectTypeCode => "postgresql_db";

		/// <summary>
		/// Builds a new list on every call. Every entry uses ExternalServiceType "PostgreSQL".
		/// Every entry sets IsImported to true except postgresql_schema, which is the only entry
		/// with false. Only postgresql_view_query sets ParentExternalTypeGuid; the others leave it
		/// unset.
		/// </summary>
		public List<CatalogModel> GetModel()
		{
			// Three pairs of entries share an ObjectTypeValue: server and schema both map to
			// Database, the table and view column entries both map to Column, and the query and
			// view query entries both map to Query. Code telling these entries apart therefore has
			// to use ExternalTypeGuid or ExternalName, not the object type.
			return new List<CatalogModel>()
			{
				new CatalogModel()
				{
					// The GUID literals are opaque identifiers, and each one is distinct within
					// this list. The postgresql_view GUID is repeated as the
					// ParentExternalTypeGuid of postgresql_view_query, so both copies must change
					// together or the view query entry will name a parent type that is not in the
					// list.
					ExternalTypeGuid = "9785a250-1ae4-8ac7-eae7-63f0375786bf",
					ExternalName = "postgresql_server",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlServerAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database,
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "3658f2a0-63ed-6efa-12c4-34756970d8a3",
					ExternalName = "postgresql_table",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlTableAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableView
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "7fc7a1c0-279b-2050-1f82-6bdf4fce2b5b",
					ExternalName = "postgresql_view",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlViewAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "5d4de310-ccf1-671e-96f6-54fcc78c6f7f",
					ExternalName = "postgresql_table_column",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlTableColumnAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "db6d2514-8e2a-c5b7-9c58-4dbb0f36c3dc",
					ExternalName = "postgresql_view_column",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlViewColumnAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "f37f984c-b588-3738-adf1-0e34d8b5d754",
					ExternalName = "postgresql_query",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlQueryAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Query
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "28787183-10c6-cf5f-2654-62ba489b4ff9",
					ExternalName = "postgresql_view_query",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlViewQueryAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Query,
					ParentExternalTypeGuid = "7fc7a1c0-279b-2050-1f82-6bdf4fce2b5b"
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "d6d34636-9a18-a938-746c-692aa327b9fd",
					ExternalName = "postgresql_schema",
					ExternalServiceType = "PostgreSQL",
					IsImported = false,
					AttributesMapping = PostgresqlSchemaAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
				},
				new CatalogModel()
				{
					ExternalTypeGuid = "a6420b57-cd5c-d83e-32de-1aa75917f450",
					ExternalName = "postgresql_db",
					ExternalServiceType = "PostgreSQL",
					IsImported = true,
					AttributesMapping = PostgresqlDbAttributes,
					ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Server
				},
			};
		}

		#region Attributes

		/// <summary>
		/// Server mapping with eight external attributes. Only description and displayName name a
		/// Brivitro field (Description and Title); the other six have an empty BrivitroField. The
		/// table, schema and db lists hold the same eight pairs.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlServerAttributes
		{
			// A new list and new CatalogAttributesModel instances are created on every get, so no
			// two CatalogModel entries, and no two GetModel calls, share a list object.
			get
			{
				// Entries are kept in alphabetical order of ExternalAttribute, as in every list
				// below. Nothing in this class depends on that order, but keeping it makes the
				// nearly identical lists easy to compare line by line.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// Every entry in every list here uses AtlasAttributes as its origin, so
						// within this class the origin never distinguishes one mapping from
						// another.
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}

		/// <summary>
		/// Table mapping, identical in content to the server list: description to Description,
		/// displayName to Title, and six attributes with an empty field. Because it is a separate
		/// property, a change meant for all entity-level lists has to be repeated in the server,
		/// table, view, schema and db properties.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlTableAttributes
		{
			get
			{
				// Returned directly from the getter like the other lists, so the postgresql_table
				// entry gets its own instance each time GetModel runs.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// As a worked example, a table entity has its description value paired
						// with the Brivitro field Description by this entry. Its owner value
						// matches an entry whose BrivitroField is empty, so owner has no named
						// Brivitro field.
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					}
				};
			}
		}

		/// <summary>
		/// View mapping with nine entries: the eight shared with the table list, plus
		/// viewDefinition paired with Definition. Definition is the same Brivitro field the two
		/// query lists assign to query. A view therefore has three named fields: Description, Title
		/// and Definition.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlViewAttributes
		{
			get
			{
				// This is the only entity-level list that goes beyond the shared eight;
				// viewDefinition is its last entry because it sorts after userDescription.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "viewDefinition",
						BrivitroField = "Definition",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}

		/// <summary>
		/// Table column mapping with eleven entries: the shared eight, plus dataType to Datatype,
		/// length to DataLength, and scale with an empty field. Its content is identical to
		/// PostgresqlViewColumnAttributes, so a change meant for both column kinds has to be made
		/// in both properties.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlTableColumnAttributes
		{
			get
			{
				// Both column entries map to the Column object type, so only the list attached to
				// each entry, not the object type, carries these column-specific pairs.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// Traced for a column entity: dataType goes to Datatype and length to
						// DataLength, which together with Description and Title gives four named
						// fields. Scale is listed but has no field, and the external key dataType
						// and the field name Datatype differ in letter case as written.
						ExternalAttribute = "dataType",
						BrivitroField = "Datatype",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "length",
						BrivitroField = "DataLength",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "scale",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					}
				};
			}
		}

		/// <summary>
		/// View column mapping, entry for entry the same as the table column list: eleven
		/// attributes, four with a named Brivitro field (Datatype, Description, Title, DataLength)
		/// and seven with an empty field.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlViewColumnAttributes
		{
			get
			{
				// A fresh list per access, like the table column list, so edits made through one
				// column entry's AttributesMapping never show up in the other.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// dataType sorts before description here because the comparison is by
						// letter: a comes before e.
						ExternalAttribute = "dataType",
						BrivitroField = "Datatype",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "length",
						BrivitroField = "DataLength",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "scale",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}

		/// <summary>
		/// Query mapping with fourteen entries, identical to PostgresqlViewQueryAttributes. Only
		/// three carry a Brivitro field: description to Description, displayName to Title, and
		/// query to Definition. The attributes columnMapping, errorMessage, inputs, outputs and
		/// status appear only in the two query lists, and all of them have empty fields.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlQueryAttributes
		{
			get
			{
				// Longest list in the class. Eleven of its fourteen entries leave BrivitroField
				// empty.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// columnMapping is listed with an empty BrivitroField, like the other
						// query-only attributes that follow it.
						ExternalAttribute = "columnMapping",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "errorMessage",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "inputs",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "outputs",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "query",
						BrivitroField = "Definition",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "status",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}

		/// <summary>
		/// Used by the postgresql_view_query entry, the only entry with a parent type. Its content
		/// matches PostgresqlQueryAttributes entry for entry, so the two query entries differ only
		/// in GUID, name and parent, not in how their attributes are mapped.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlViewQueryAttributes
		{
			get
			{
				// A separate list is built here rather than reusing PostgresqlQueryAttributes, so
				// the two query mappings can be changed independently, but at present any edit to
				// one must be copied to the other to keep them equal.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// Same fourteen keys in the same order as the query list, beginning with
						// columnMapping.
						ExternalAttribute = "columnMapping",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "errorMessage",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "inputs",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "outputs",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "query",
						BrivitroField = "Definition",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "status",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}

		/// <summary>
		/// Used by postgresql_schema, the only entry with IsImported false. It still holds the
		/// shared eight pairs, so this type has a mapping defined whatever its IsImported value.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlSchemaAttributes
		{
			get
			{
				// Eight entries, with description to Description and displayName to Title as the
				// only named fields.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// The same description-to-Description pair opens the server, table, view,
						// schema and db lists.
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}

		/// <summary>
		/// Used by the postgresql_db entry that MainObjectTypeCode names. It holds the same eight
		/// pairs as the server, table and schema lists and no attribute beyond them.
		/// </summary>
		private static List<CatalogAttributesModel> PostgresqlDbAttributes
		{
			get
			{
				// Like every getter here, it returns a newly built list on each access.
				return new List<CatalogAttributesModel>()
				{
					new CatalogAttributesModel()
					{
						// Description and Title are the only Brivitro fields this list fills; the
						// remaining six keys have an empty BrivitroField.
						ExternalAttribute = "description",
						BrivitroField = "Description",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "displayName",
						BrivitroField = "Title",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "name",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "owner",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "qualifiedName",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedFrom",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "replicatedTo",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
					new CatalogAttributesModel()
					{
						ExternalAttribute = "userDescription",
						BrivitroField = "",
						AttributeOrigin = CatalogAttributeOriginEnum.AtlasAttributes,
					},
				};
			}
		}
		#endregion
	}
}
