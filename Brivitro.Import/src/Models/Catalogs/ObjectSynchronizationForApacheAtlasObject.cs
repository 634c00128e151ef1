/*
 * Turns an Atlas entity into an object synchronization record. Name and external id come from the
 * entity, schema and definition come from the caller, and ApacheAtlasAttributesHelper then applies
 * the logical model's attributes. Custom field values are loaded last through Initialize.
 */
using System.Collections.Generic;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.Import.Helpers.Catalogs.ApacheAtlas;
using Brivitro.Shared.Enums;
using System;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Import.Models.Catalogs
{
	public class ObjectSynchronizationForApacheAtlasObject : ObjectSynchronizationObject
	{
		public ObjectSynchronizationForApacheAtlasObject(Entity obj, CatalogModel logicalModel, string databaseName, IEnumerable<SynchronizeCustomFieldData> fieldsToLoadIds,
			string schema = "", string definition = "")
		{
			this.DatabaseName = databaseName;
			this.ObjectsToLoadCustomFields = fieldsToLoadIds;
			this.Name = ApacheAtlasAttributesHelper.GetAttributeByName(obj.Attributes, "name");
			// The test is true exactly when logicalModel is not null, since ObjectTypeValue cannot
			// be null. With no model the type falls back to Other.
			this.Type = logicalModel?.ObjectTypeValue != null ? SharedObjectTypeEnum.TypeToString(logicalModel.ObjectTypeValue) : SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Other);
			this.Schema = schema;
			this.Description = string.Empty;
			this.Definition = definition;
			this.ExternalId = obj.Guid;
			// The modify date is the local time at construction, not a time read from the entity.
			this.ModifyDate = DateTime.Now;
			ApacheAtlasAttributesHelper.SetAttributesValues(this, obj, logicalModel);
			this.Initialize(ApacheAtlasExtendedPropertiesHelper.GetCustomFieldIdswithValues(obj, logicalModel?.AttributesMapping));
		}
	}
}
