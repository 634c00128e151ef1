/*
 * Describes one node: its identity, its database and schema, its type and materialization, and
 * nested Config and Metadata objects. When read through CoalesceObjectsClient.FetchDataAsync, JSON
 * keys match these properties whatever their case.
 */
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class NodeDetails
    {
        public string Id { get; set; }
        public string Database { get; set; }    
        public string Description { get; set; }
        public string LocationName { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string NodeType { get; set; }
        public Config Config { get; set; }
        public bool IsMultisource { get; set; }
        public string MaterializationType { get; set; }
        public bool OverrideSQL { get; set; }
        public Metadata Metadata { get; set; }
    }
}
