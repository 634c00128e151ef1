/*
 * Groups a node's columns and source mappings with a CteString, and is reached through
 * NodeDetails.Metadata.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class Metadata
    {
        public List<Column> Columns { get; set; }
        public List<SourceMapping> SourceMapping { get; set; }
        public string CteString { get; set; }
    }
}
