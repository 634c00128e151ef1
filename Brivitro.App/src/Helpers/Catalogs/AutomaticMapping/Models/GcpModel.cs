/*
 * Declares the catalog model for Google Cloud Storage as six external types, each paired with a
 * list of external attribute names that GetModel attaches to it. GetModel returns the type
 * entries. Each entry's AttributesMapping is read from one of the private static list properties
 * below, so the type list and the attribute lists are built together on every call and no state is
 * kept between calls. MainObjectTypeCode names one of the six entries by its external name. The
 * attribute lists repeat a common block of twelve names instead of sharing one list, so a change
 * to that block has to be made in each list that carries it.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models;

/// <summary>
/// Implements ICatalogServiceModel only through the MainObjectTypeCode property and the GetModel
/// method. It holds no fields, so every instance gives the same result.
/// </summary>
internal class GcpModel : ICatalogServiceModel
{
	/// <summary>
	/// This string equals the ExternalName of the sixth entry in GetModel, the virtual directory
	/// type. Renaming either one without the other leaves this code matching none of the six
	/// entries.
	/// </summary>
	public string MainObjectTypeCode => "gcp_storage_virtual_directory";

	/// <summary>
	/// The expression body builds a new outer list on every call, and each attribute property it
	/// reads also builds a new list when accessed. A caller that edits the returned lists or
	/// entries therefore changes nothing seen by a later call, and no two entries share an
	/// attribute list.
	/// </summary>
	public List<Brivitro.Import.Models.Catalogs.CatalogModel> GetModel() => new List<Brivitro.Import.Models.Catalogs.CatalogModel>
	{
		new()
		{
			// Each of the six entries has its own distinct GUID. All six use ExternalServiceType
			// "gcp" and set IsImported to true. Five entries use ObjectTypeValue Table, and only
			// gcp_storage_base uses CustomObject.
			ExternalTypeGuid = "87acd37e-2fdd-4369-99a0-805ceae2b317",
			ExternalName = "gcp_storage_child",
			ExternalServiceType = "gcp",
			IsImported = true,
			AttributesMapping = GcpStorageChildAttributes,
			ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
		},
		new()
		{
			ExternalTypeGuid = "45ffa5c0-57c9-44e9-bc75-d96e0b1c7443",
			ExternalName = "gcp_storage_object",
			ExternalServiceType = "gcp",
			IsImported = true,
			AttributesMapping = GcpStorageObjectAttributes,
			ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
		},
		new()
		{
			ExternalTypeGuid = "6c9ba41a-be6f-482c-bb66-90649ab20a5d",
			ExternalName = "gcp_storage_bucket",
			ExternalServiceType = "gcp",
			IsImported = true,
			AttributesMapping = GcpStorageBucketAttributes,
			ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
		},
		new()
		{
			ExternalTypeGuid = "626f7896-048e-44bb-bccb-7d2297f39649",
			ExternalName = "gcp_storage_parent",
			ExternalServiceType = "gcp",
			IsImported = true,
			AttributesMapping = GcpStorageParentAttributes,
			ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
		},
		new()
		{
			ExternalTypeGuid = "82827d84-e9fb-43d2-847a-a48e45263bde",
			ExternalName = "gcp_storage_base",
			ExternalServiceType = "gcp",
			IsImported = true,
			AttributesMapping = GcpStorageBaseAttributes,
			ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CustomObject,
		},
		new()
		{
			ExternalTypeGuid = "81db522b-da35-429c-85e4-0833b8a7f470",
			ExternalName = "gcp_storage_virtual_directory",
			ExternalServiceType = "gcp",
			IsImported = true,
			AttributesMapping = GcpStorageVirtualDirectoryAttributes,
			ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
		}
	};

	/// <summary>
	/// The child type maps no attributes. Because the property builds a new list on each access,
	/// the entry gets an empty list and never a null one.
	/// </summary>
	private static List<CatalogAttributesModel> GcpStorageChildAttributes => new List<CatalogAttributesModel>
	{
	};

	/// <summary>
	/// Holds 16 names. The first four (size, type, retentionExpirationDate, holds) appear only here
	/// and in the virtual directory list. The remaining twelve repeat the base list word for word
	/// and in the same order.
	/// </summary>
	private static List<CatalogAttributesModel> GcpStorageObjectAttributes => new List<CatalogAttributesModel>
	{
		new()
		{
			// BrivitroField is left empty for every attribute in this file. AttributeOrigin is
			// Database throughout.
			ExternalAttribute = "size",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "type",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "retentionExpirationDate",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "holds",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "creationTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "lastModifiedTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "storageClass",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "encryption",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "publicAccess",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "description",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "owner",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "displayName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "userDescription",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "qualifiedName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedFrom",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedTo",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		}
	};

	/// <summary>
	/// Holds 19 names. The first seven, from location to requesterPays, appear only in this list.
	/// The last twelve repeat the base list in the same order, so a bucket carries everything the
	/// base type does plus its own settings.
	/// </summary>
	private static List<CatalogAttributesModel> GcpStorageBucketAttributes => new List<CatalogAttributesModel>
	{
		new()
		{
			// The bucket's own names are placement (location, locationType), access
			// (accessControl), lifecycle, labels, retention and billing (requesterPays) settings.
			// None of them appears in any other list in this file.
			ExternalAttribute = "location",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "locationType",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "accessControl",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "lifecycleRules",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "labels",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "retentionPolicy",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "requesterPays",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "creationTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "lastModifiedTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "storageClass",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "encryption",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "publicAccess",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "description",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "owner",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "displayName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "userDescription",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "qualifiedName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedFrom",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedTo",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		}
	};

	/// <summary>
	/// The parent type maps no attributes, the same as the child type. It still gets a new,
	/// non-null empty list on each access.
	/// </summary>
	private static List<CatalogAttributesModel> GcpStorageParentAttributes => new List<CatalogAttributesModel>
	{
	};

	/// <summary>
	/// These twelve names form the common block that the object and bucket lists copy at their
	/// ends. The directory list also contains all twelve, but in a different order. The other lists
	/// hold literal copies and do not refer to this property, so adding or removing a name here
	/// leaves them unchanged unless each one is edited too.
	/// </summary>
	private static List<CatalogAttributesModel> GcpStorageBaseAttributes => new List<CatalogAttributesModel>
	{
		new()
		{
			// creationTime and lastModifiedTime are the first two names of the common block. They
			// appear in every non-empty list in this file: base, object, bucket and virtual
			// directory.
			ExternalAttribute = "creationTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "lastModifiedTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "storageClass",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "encryption",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "publicAccess",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "description",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "owner",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "displayName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "userDescription",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "qualifiedName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedFrom",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedTo",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		}
	};

	/// <summary>
	/// Holds 17 names: objectPrefix plus each of the 16 names in the object list. They are ordered
	/// differently, though. The six names from description to replicatedTo come first, then the
	/// four object-only names, then the five names from creationTime to publicAccess. A
	/// side-by-side check against the object list must therefore compare by name, not by position.
	/// </summary>
	private static List<CatalogAttributesModel> GcpStorageVirtualDirectoryAttributes => new List<CatalogAttributesModel>
	{
		new()
		{
			// objectPrefix appears in no other list in this file. It is the only name that sets
			// this type's attributes apart from those of gcp_storage_object.
			ExternalAttribute = "objectPrefix",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "description",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "owner",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "displayName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "userDescription",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "qualifiedName",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedFrom",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "replicatedTo",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "size",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "type",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "retentionExpirationDate",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "holds",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "creationTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "lastModifiedTime",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "storageClass",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "encryption",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		},
		new()
		{
			ExternalAttribute = "publicAccess",
			BrivitroField = "",
			AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Database
		}
	};
}
