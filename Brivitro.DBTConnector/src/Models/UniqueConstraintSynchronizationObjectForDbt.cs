/*
 * Copies a UniqueColumnDbt into a unique-constraint synchronization object, together with the
 * custom-field data to load.
 */
using System.Collections.Generic;

using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.DBTConnector.Models;

public class UniqueConstraintSynchronizationObjectForDbt : UniqueConstraintSynchronizationObject
{
    public UniqueConstraintSynchronizationObjectForDbt(UniqueColumnDbt data, IEnumerable<SynchronizeCustomFieldData> 
        objectsToLoadCustomFields)
    {
        // Assigned before Initialize copies the column data.
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    private void Initialize(UniqueColumnDbt data)
    {
        DatabaseName = data.DatabaseName;
        TableSchema = data.TableSchema;
        TableName = data.TableName;
        ColumnName = data.ColumnName;
        Type = data.Type;
        IsPK = data.IsPK;
        Name = data.Name;
        // Each constraint covers a single column, so its position is always 1.
        OrdinalPosition = 1;
    }
}
