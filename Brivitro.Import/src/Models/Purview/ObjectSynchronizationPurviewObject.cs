/*
 * Turns a Purview entity and its child entities into one object synchronization record. Scalar
 * attributes come from the parent entity, PurviewAttributesHelper then applies the parent's and
 * the children's model attributes in that order, and Initialize loads custom field values for
 * both. The classification dictionary is passed to both custom field lookups.
 */
using System.Collections.Generic;
using Azure.Analytics.Purview.DataMap;
using Brivitro.Import.Helpers.Catalogs.Purview;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Object;
using System;

namespace Brivitro.Import.Models.Purview
{
	public class ObjectSynchronizationPurviewObject : ObjectSynchronizationObject
	{
		public ObjectSynchronizationPurviewObject(AtlasEntity entity, List<AtlasEntity> childrenEntities, CatalogModel logicalModel, List<CatalogModel> childrenModels, string databaseName, Dictionary<string, string> classification, IEnumerable<SynchronizeCustomFieldData> fieldsToLoadIds)
		{
			this.DatabaseName = databaseName;
			this.ObjectsToLoadCustomFields = fieldsToLoadIds;
			// The test is true exactly when logicalModel is not null, since ObjectTypeValue is a
			// non-nullable enum. With no model the type falls back to Other.
			this.Type = logicalModel?.ObjectTypeValue != null ? SharedObjectTypeEnum.TypeToString(logicalModel.ObjectTypeValue) : SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Other);
			this.Schema = PurviewAttributesHelper.GetAttribute(entity.Attributes, "schema");
			this.Name = PurviewAttributesHelper.GetAttribute(entity.Attributes, "name");
			// The external id is worked out from the entity together with its children, not read
			// from a single attribute.
			this.ExternalId = PurviewAttributesHelper.GetExternalId(entity, childrenEntities);
			this.Description = PurviewAttributesHelper.GetAttribute(entity.Attributes, "description");
			this.Definition = string.Empty;
			this.ModifyDate = DateTime.Now;
			PurviewAttributesHelper.SetAttributesValues(this, entity, logicalModel);
			// Runs after the parent's attributes are set, so any value the children's helper
			// writes replaces the parent's.
			PurviewAttributesHelper.SetAttributesForEntitiesValues(this, childrenEntities, childrenModels);
			// Initialize takes two sets: custom fields for the parent entity and custom fields for
			// the children. Both sets use the same classification dictionary.
			this.Initialize(PurviewCustomFieldsHelper.GetCustomFieldIdsWithValues(entity, logicalModel?.AttributesMapping, classification),
				PurviewCustomFieldsHelper.GetCustomFieldIdsWithValuesForChildrenObjects(childrenEntities, childrenModels, classification));
		}
	}
}
