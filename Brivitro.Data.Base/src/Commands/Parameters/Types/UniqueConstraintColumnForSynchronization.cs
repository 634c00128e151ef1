/*
 * One column of a unique constraint, identified by constraint name, column name, optional ordinal
 * position and column path, on top of ObjectNameSchemaId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class UniqueConstraintColumnForSynchronization: ObjectNameSchemaId
    {
        public string ConstraintName { get; set; }
        public string ColumnName { get; set; }
        public int? OrdinalPosition { get; set; }
        public string ColumnPath { get; set; }

        public UniqueConstraintColumnForSynchronization() : base()
        { }
    }
}
