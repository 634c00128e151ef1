using Brivitro.App.Classes.Synchronize;
using System.Collections.Generic;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// One table of a bulk add: its schema, name and columns; TableId is set once it is added.
    /// </summary>
    public class BulkTableModel
    {
        public string Schema { get; set; }
        public string Name { get; set; }
        public List<ColumnRow> Columns { get; } = new List<ColumnRow>();
        public int? TableId { get; set; }
    }
}
