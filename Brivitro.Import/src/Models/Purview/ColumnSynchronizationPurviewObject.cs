/*
 * Builds a column synchronization record from a Purview DataMap Atlas entity that belongs to an
 * already known parent table row. Name, description and data type are read from the entity's
 * attributes, and the table's name, schema, external id and type are copied from the parent row.
 * After these fixed assignments, a helper applies values driven by the logical model, and the
 * custom fields are then initialized from the entity, the model's attribute mapping and the
 * classification dictionary.
 */
using Azure.Analytics.Purview.DataMap;
using Brivitro.Import.Helpers.Catalogs.Purview;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Import.Models.Purview
{
    public class ColumnSynchronizationPurviewObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationPurviewObject(AtlasEntity entity, ObjectRow parentObj, CatalogModel logicalModel,
            string databaseName, Dictionary<string, string> classification, IEnumerable<SynchronizeCustomFieldData> fieldsToLoadIds,
            int position = 1)
        {
            DatabaseName = databaseName;
            ObjectsToLoadCustomFields = fieldsToLoadIds;

            // When the logical model or its object type value is missing, the type string is built
            // from Unknown with the Column subtype.
            Type = logicalModel?.ObjectTypeValue != null
                ? SharedObjectSubtypeEnum.TypeToString(logicalModel.ObjectTypeValue,
                    SharedObjectSubtypeEnum.ObjectSubtype.Column)
                : SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Unknown,
                    SharedObjectSubtypeEnum.ObjectSubtype.Column);
            Name = PurviewAttributesHelper.GetAttribute(entity.Attributes, "name");
            ExternalId = entity.Guid;
            Description = PurviewAttributesHelper.GetAttribute(entity.Attributes, "description");
            Datatype = PurviewAttributesHelper.GetAttribute(entity.Attributes, "dataType", "string");
            Position = position;
            // Identity, computed and nullable flags are always set to false here, because no
            // entity attribute is read for them.
            IsComputed = false;
            IsIdentity = false;
            Nullable = false;
            // The parent row is dereferenced without a null check, so a null parentObj throws.
            TableName = parentObj.Name;
            TableSchema = parentObj.Schema;
            TableExternalId = parentObj.ExternalId;
            TableType = SharedObjectTypeEnum.TypeToString(parentObj.Type);

            // This runs after the assignments above, so any of those properties it sets replaces
            // the values given there.
            PurviewAttributesHelper.SetAttributesValues(this, entity, logicalModel);

            // A null logical model passes a null attribute mapping on to the custom field helper.
            Initialize(PurviewCustomFieldsHelper.GetCustomFieldIdsWithValues(entity, logicalModel?.AttributesMapping,
                classification));
        }
    }
}
