/*
 * Turns a SnowflakeConstraint into a unique-constraint sync object by copying its fields and then
 * calling Initialize last.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.Model.Data.Snowlfake
{
    public class UniqueConstraintSynchronizationObjectForSnowflake : UniqueConstraintSynchronizationObject
    {
        public UniqueConstraintSynchronizationObjectForSnowflake(SnowflakeConstraint constraint, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = constraint.DatabaseName;
            TableSchema = constraint.SchemaName;
            TableName = constraint.TableName;
            Name = constraint.ConstraintName;
            // Primary keys get type "P" and IsPK true; other keys get "U" and false.
            Type = constraint.IsPrimaryKey ? "P" : "U";
            IsPK = constraint.IsPrimaryKey;
            ColumnName = constraint.ColumnName;
            OrdinalPosition = constraint.KeySequence;
            Description = constraint.Comment;
            // Always false here, because the constraint carries no disabled state to copy.
            Disabled = false;
            Initialize();
        }
    }
}
