/*
 * Describes two OpenLineage entity types, a run operation and a job, for a catalog import through
 * the ICatalogServiceModel contract. GetModel builds a new list with two CatalogModel entries.
 * Each entry is flagged as imported, tagged with the service type "OpenLineage", given a literal
 * external type GUID and classed as ObjectType.Other. Each entry takes its attribute mapping from
 * one of two private static properties. Every call to GetModel or to those properties builds fresh
 * lists, so no state is shared between calls and a caller may change what it receives without
 * affecting later calls.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    internal class OpenlineageModel : Brivitro.App.Helpers.Catalogs.Interfaces.ICatalogServiceModel
    {
		public string MainObjectTypeCode => string.Empty;

		/// <summary>
		/// The result always holds exactly two entries in a fixed order: the run operation first,
		/// then the job. Because the attribute properties are read during construction, each entry
		/// receives its own newly built attribute list.
		/// </summary>
		public List<CatalogModel> GetModel()
		{
			var List = new List<CatalogModel>
			{
				new CatalogModel
				{
					// The two entries share ExternalServiceType, IsImported and ObjectTypeValue.
					// They differ only in GUID, external name and attribute mapping, so a further
					// OpenLineage type would follow the same shape with its own values.
					ExternalTypeGuid = "0860529a-0b41-9962-f2e8-4828e002713d",
					ExternalName = "openlineage_run_operation",
					ExternalServiceType = "OpenLineage",
					IsImported = true,
					AttributesMapping = OpenlineageRunOperationattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Other
				},
				new CatalogModel
				{
					ExternalTypeGuid = "ea19b861-df3f-afe7-25d8-76104e80edb0",
					ExternalName = "openlineage_job",
					ExternalServiceType = "OpenLineage",
					IsImported = true,
					AttributesMapping = OpenlineageJobattributes,
					ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.Other
				}
			};
			return List;
		}


		/// <summary>
		/// Builds the 13 attribute mappings for the run operation type, all with PRODUCT origin.
		/// Compared with the job list, this list has "columnMapping" and lacks "namespace"; the
		/// other twelve external names appear in both lists.
		/// </summary>
		private static List<CatalogAttributesModel> OpenlineageRunOperationattributes
		{
			get
			{
				// Entries are ordered alphabetically by ExternalAttribute, from "columnMapping" to
				// "userDescription". Keeping that order when adding names makes the two lists easy
				// to compare line by line.
				var List = new List<CatalogAttributesModel>
			{
				 new CatalogAttributesModel
				{
					// BrivitroField is left empty for every attribute, so no attribute is bound to
					// a specific field by this mapping; only the external name and PRODUCT origin
					// are declared.
					ExternalAttribute = "columnMapping",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "errorMessage",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "inputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "outputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "status",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				}
			};
				// The list is not cached, so each read of the property allocates a new list and
				// new attribute objects.
				return List;
			}
		}

		/// <summary>
		/// Builds the 13 attribute mappings for the job type, all with PRODUCT origin. It matches
		/// the run operation list except that "namespace" takes the place of "columnMapping".
		/// </summary>
		private static List<CatalogAttributesModel> OpenlineageJobattributes
		{
			get
			{
				// The alphabetical order is kept here too, with "namespace" placed between "name"
				// and "outputs".
				var List = new List<CatalogAttributesModel>
			{
				 new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "errorMessage",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "inputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "namespace",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "outputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "status",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				},
				 new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.PRODUCT
				}
			};
				// As with the run operation list, a new list is returned on every read, so changes
				// to one copy do not reach later calls.
				return List;
			}
		}
    }
}
