/*
 * Holds a trigger's name, its target table, its timing (before, after, instead of), the events
 * that fire it, a disabled flag and its definition text, all as independent settable values.
 */
namespace Parsers.Domain
{
    public class Trigger
    {
        private string tableSchema;
        public string Name { get; set; }

        public string TableSchema
        {
            get { return tableSchema; }
            // Null is stored as empty, but TableSchema reads null until first set, and ToString
            // treats null like empty. Example: schema "dbo" and name "trg" give "dbo.trg".
            set { tableSchema = value ?? string.Empty; }
        }

        public string TableName { get; set; }
        public bool IsUpdate { get; set; }
        public bool IsDelete { get; set; }
        public bool IsInsert { get; set; }
        public bool IsBefore { get; set; }
        public bool IsAfter { get; set; }
        public bool IsInsteadOf { get; set; }
        public bool IsDisabled { get; set; }
        public string Definition { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(TableSchema) ? Name : $"{tableSchema}.{Name}";
        }
    }
}
