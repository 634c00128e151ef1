/*
 * One named entry of Metadata.SourceMapping, bundling a string-to-string alias dictionary,
 * CustomSQL, a Dependency list, a Join and a NoLinkRefs list of strings.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class SourceMapping
    {
        public Dictionary<string, string> Aliases { get; set; }
        public CustomSQL CustomSQL { get; set; }
        public List<Dependency> Dependencies { get; set; }
        public Join Join { get; set; }
        public string Name { get; set; }
        public List<string> NoLinkRefs { get; set; }
        
    }
}
