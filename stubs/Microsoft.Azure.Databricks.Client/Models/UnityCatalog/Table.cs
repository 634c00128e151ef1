// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class Table
    {
        public string Name { get; set; }

        public string CatalogName { get; set; }

        public string SchemaName { get; set; }

        public string FullName { get; set; }

        public string TableId { get; set; }

        public TableType? TableType { get; set; }

        public string Comment { get; set; }

        public DateTimeOffset? CreatedAt { get; set; }

        public DateTimeOffset? UpdatedAt { get; set; }

        public IEnumerable<Column> Columns { get; set; }

        public IEnumerable<TableConstraint> TableConstraints { get; set; }
    }
}
