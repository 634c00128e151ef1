namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A table of the Metadata API (database table or custom SQL). ProcessedName is the name the
    /// import uses, made unique where needed.
    /// </summary>
    public class Table : ObjectWithLuid
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string FullName { get; set; }
        public string Description { get; set; }
        public string ConnectionType { get; set; }
        public string ProcessedName { get; set; }

        /// <summary>
        /// "schema.name", or only the name when the table has no schema.
        /// </summary>
        public string NameWithSchema => string.IsNullOrEmpty(Schema) ? Name : $"{Schema}.{Name}";
        public ColumnsConnection ColumnsConnection { get; set; }
        public bool IsFilteredOut { get; set; }
    }
}
