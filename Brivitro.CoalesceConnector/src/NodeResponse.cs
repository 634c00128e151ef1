/*
 * Wraps a list of NodeDetails in Data, one entry per node.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class NodeResponse
    {
        public List<NodeDetails> Data { get; set; }
    }
}
