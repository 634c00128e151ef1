/*
 * Holds one imported row about a unique constraint column, identified by plain names, a schema and
 * a database id, with no navigation properties. OrdinalPosition gives the column's place within
 * the named constraint.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TmpImportUniqueConstraintsColumns
    {
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public int DatabaseId { get; set; }
        public string ConstraintName { get; set; }
        public string ColumnName { get; set; }
        public int OrdinalPosition { get; set; }
        public string ColumnPath { get; set; }
        public int? UpdateId { get; set; }
    }
}
