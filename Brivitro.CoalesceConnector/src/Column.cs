using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    /// <summary>
    /// One output column of a node, with the transforms and column references it is built from.
    /// </summary>
    public class Column
    {
        public string ColumnID { get; set; }
        public string Name { get; set; }
        public string DataType { get; set; }
        public bool Nullable { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }
        public List<Source> Sources { get; set; }
    }
}
