/*
 * Maps one OpenLineage field onto a column synchronization record. The constructor stores the
 * custom-field loaders, then Initialize copies the table identity from the field's parent dataset
 * along with the field's own name and type.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;

namespace Brivitro.OpenLineageConnector.Models;

public class ColumnSynchronizationForOpenLineageObject : ColumnSynchronizationObject
{
   public ColumnSynchronizationForOpenLineageObject(OpenLineageField column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
   {
      ObjectsToLoadCustomFields = objectsToLoadCustomFields;
      Initialize(column, databaseName);
   }

   private void Initialize(OpenLineageField column, string databaseName)
   {
      DatabaseName = databaseName;
      TableSchema = column.ParentDataset.Schema;
      TableName = column.ParentDataset.Name;
      TableExternalId = column.ParentDataset.ExternalId;
      Name = column.Name;
      Datatype = column.Type;
      // Type combines object type and subtype into one string, unlike Datatype, which holds the
      // field's raw type.
      Type = SharedObjectSubtypeEnum.TypeToString(column.ObjectType, column.ObjectSubtype);

      base.Initialize();
   }
}
