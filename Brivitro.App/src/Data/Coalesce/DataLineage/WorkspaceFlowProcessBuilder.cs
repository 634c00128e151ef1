/*
 * Flattens workspace nodes into flow records, one per source-mapping dependency, each pairing the
 * node's id and name with the name of the node it depends on.
 */
using Brivitro.Shared.Enums;
using Brivitro.CoalesceConnector;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.Coalesce.DataLineage
{
    /// <summary>
    /// Builds lineage dictionary from workspace nodes
    /// </summary>
    public class WorkspaceFlowProcessBuilder
    {
        private readonly List<NodeDetails> nodes;

        public WorkspaceFlowProcessBuilder(List<NodeDetails> nodes)
        {
            this.nodes = nodes ?? new List<NodeDetails>();
        }

        /// <summary>
        /// Builds the list of flows between workspace nodes and their source nodes
        /// </summary>
        public List<FlowRecord> BuildLineageDictionary()
        {
            var flows = new List<FlowRecord>();
            
            foreach (var node in nodes)
            {
                // A node without source mappings, including a null node, still yields one record
                // with an empty source name if it has column metadata; otherwise it is skipped.
                var sourceMappings = node?.Metadata?.SourceMapping;
                if (sourceMappings == null)
                {
                    if (node?.Metadata?.Columns != null)
                    {
                        flows.Add(new FlowRecord(node.Id, string.Empty, node.Name));
                    }
                    continue;
                }

                // A node with an empty mapping list produces no record at all, unlike one whose
                // mapping is null.
                foreach (var sourceMapping in sourceMappings)
                {
                    var dependencies = sourceMapping?.Dependencies ?? new List<Brivitro.CoalesceConnector.Dependency>();

                    foreach (var dependency in dependencies)
                    {
                        // A null dependency or node name still adds a record, with an empty source
                        // name.
                        var sourceNodeName = dependency?.NodeName ?? string.Empty;
                        flows.Add(new FlowRecord(node.Id, sourceNodeName, node.Name));
                    }
                }
            }

            return flows;
        }
    }
}
