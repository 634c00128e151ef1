/*
 * Pairs a Transform string with a list of ColumnReference entries, each naming a node and a
 * column.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class Source
    {
        public string Transform { get; set; }
        public List<ColumnReference> ColumnReferences { get; set; }
    }
}
