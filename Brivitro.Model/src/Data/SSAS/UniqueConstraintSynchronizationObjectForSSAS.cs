using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.Model.Data.SSAS
{
    /// <summary>
    /// A one-column key of an Analysis Services model as a unique constraint to import; type "P"
    /// marks a primary key.
    /// </summary>
    public class UniqueConstraintSynchronizationObjectForSSAS : UniqueConstraintSynchronizationObject
    {
        private const string PRIMARY_KEY = "P";

        public UniqueConstraintSynchronizationObjectForSSAS(SsasConstraint constraint, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = constraint.Name;
            TableName = constraint.TableName;
            TableSchema = constraint.TableSchema;
            DatabaseName = constraint.DatabaseName;
            ColumnName = constraint.ColumnName;
            Type = constraint.Type;
            IsPK = constraint.Type == PRIMARY_KEY;
            // Single-column constraint, so the position is always 1.
            OrdinalPosition = 1;
            Initialize();
        }
    }
}
