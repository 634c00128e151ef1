/*
 * Turns an Atlas entity into a column synchronization record under a given parent object row.
 * Identity and table fields come from the entity and parent, fixed defaults come next, and
 * ApacheAtlasAttributesHelper then applies the logical model's attributes. Custom field values are
 * loaded last through Initialize.
 */
using System.Collections.Generic;
using System;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.Import.Helpers.Catalogs.ApacheAtlas;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Import.Models.Catalogs
{
	public class ColumnSynchronizationForApacheAtlasObject : ColumnSynchronizationObject
	{
		public ColumnSynchronizationForApacheAtlasObject(
			Entity targetObj,
			ObjectRow parentObj,
			CatalogModel logicalModel,
			string databaseName,
			IEnumerable<SynchronizeCustomFieldData> filedsToLoadIds)
		{
			this.DatabaseName = databaseName;
			this.ObjectsToLoadCustomFields = filedsToLoadIds;
			this.TableName = parentObj.Name;
			this.TableSchema = parentObj.Schema;
			this.Name = ApacheAtlasAttributesHelper.GetAttributeByName(targetObj.Attributes, "name");
			this.ExternalId = targetObj.Guid;
			this.TableExternalId = parentObj.ExternalId;
			this.TableType = SharedObjectTypeEnum.TypeToString(parentObj.Type);
			// ObjectTypeValue is a non-nullable enum, so this test is true exactly when
			// logicalModel is not null. With no model the type falls back to Other, and both
			// branches use the Generic subtype.
			this.Type = logicalModel?.ObjectTypeValue != null ? SharedObjectSubtypeEnum.TypeToString(logicalModel.ObjectTypeValue, SharedObjectSubtypeEnum.ObjectSubtype.Generic) : SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Other, SharedObjectSubtypeEnum.ObjectSubtype.Generic);
			// These defaults are set before SetAttributesValues, so any of them the helper assigns
			// are replaced by its values.
			this.Datatype = "string";
			this.Position = 1;
			this.IsComputed = false;
			this.IsIdentity = false;
			this.Nullable = false;
			ApacheAtlasAttributesHelper.SetAttributesValues(this, targetObj, logicalModel);
			// When logicalModel is null, the custom-field lookup receives a null mapping.
			this.Initialize(ApacheAtlasExtendedPropertiesHelper.GetCustomFieldIdswithValues(targetObj, logicalModel?.AttributesMapping));
		}
	}
}
