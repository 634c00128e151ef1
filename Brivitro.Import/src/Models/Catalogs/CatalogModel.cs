/*
 * Describes how an external catalog type maps onto a local object type, together with its
 * attribute mappings and an optional parent type. It can be built from a Purview entity type
 * model, from an Atlas entity definition, or from explicit values. The first two constructors
 * always mark the type as imported.
 */
using Brivitro.ApacheAtlasCatalog.Models.TypeModels;
using System.Collections.Generic;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using Azure.Analytics.Purview.DataMap;

namespace Brivitro.Import.Models.Catalogs
{
	public class CatalogModel
	{
		public string ExternalTypeGuid { get; set; }
		public string ExternalName { get; set; }
		public string ExternalServiceType { get; set; }
		public bool IsImported { get; set; }
		public List<CatalogAttributesModel> AttributesMapping { get; set; }
		public SharedObjectTypeEnum.ObjectType ObjectTypeValue { get; set; }

		/// <summary>
		/// Stays null unless a parent type guid is passed in.
		/// </summary>
		public string ParentExternalTypeGuid { get; set; }
		
		/// <summary>
		/// Takes the guid, name and service type from a Purview type model. AttributesMapping stays
		/// null unless a mapping is passed.
		/// </summary>
		public CatalogModel(EntityTypeModel entityTypeModel, SharedObjectTypeEnum.ObjectType objectTypeValue,
			List<CatalogAttributesModel> attributesMapping = null, string parentExternalTypeGuid = null)
		{
			ExternalTypeGuid = entityTypeModel.TypeGuid;
			ExternalName = entityTypeModel.Name;
			ExternalServiceType = entityTypeModel.ServiceType;
			IsImported = true;
			AttributesMapping = attributesMapping;
			ObjectTypeValue = objectTypeValue;
			ParentExternalTypeGuid = parentExternalTypeGuid;
		}
		
		/// <summary>
		/// Does the same for an Atlas entity definition and takes its guid, name and service type.
		/// </summary>
		public CatalogModel(AtlasEntityDef entityDef, SharedObjectTypeEnum.ObjectType objectTypeValue,
			List<CatalogAttributesModel> attributesMapping = null, string parentExternalTypeGuid = null)
		{
			ExternalTypeGuid = entityDef.Guid;
			ExternalName = entityDef.Name;
			ExternalServiceType = entityDef.ServiceType;
			IsImported = true;
			ObjectTypeValue = objectTypeValue;
			AttributesMapping = attributesMapping;
			ParentExternalTypeGuid = parentExternalTypeGuid;
		}

		/// <summary>
		/// This is the only constructor that lets IsImported be false.
		/// </summary>
		public CatalogModel(string externalTypeGuid, string externalName, string externalServiceType, bool isImported,
			List<CatalogAttributesModel> attributesMapping, SharedObjectTypeEnum.ObjectType objectTypeValue,
			string parentExternalTypeGuid = null)
		{
			ExternalTypeGuid = externalTypeGuid;
			ExternalName = externalName;
			ExternalServiceType = externalServiceType;
			IsImported = isImported;
			AttributesMapping = attributesMapping;
			ObjectTypeValue = objectTypeValue;
			ParentExternalTypeGuid = parentExternalTypeGuid;
		}

		/// <summary>
		/// Leaves every property at its default: null strings and list, IsImported false, and the
		/// enum's zero value.
		/// </summary>
		public CatalogModel()
		{
		}
	}
}
