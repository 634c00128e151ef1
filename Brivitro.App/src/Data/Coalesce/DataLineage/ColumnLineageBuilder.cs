using System.Collections.Generic;
using System.Linq;
using Brivitro.CoalesceConnector;

namespace Brivitro.App.Data.Coalesce.DataLineage;

/// <summary>
/// Builds column-level lineage information by connecting the columns of Coalesce nodes
/// to the columns they reference through their sources.
/// Creates ColumnLineageRecord objects that link referenced columns to the columns built from them.
/// </summary>
public class ColumnLineageBuilder
{
    /// <summary>
    /// Builds column lineage records by mapping node columns to the columns
    /// listed in the ColumnReferences of their sources.
    /// </summary>
    /// <param name="nodes">List of nodes from Coalesce</param>
    /// <returns>List of ColumnLineageRecord objects</returns>
    public List<ColumnLineageRecord> BuildColumnLineage(List<NodeDetails> nodes)
    {
        // Nodes with no id are excluded. A duplicate id makes ToDictionary throw.
        var parentNodeByNodeId = nodes
            .Where(n => !string.IsNullOrEmpty(n?.Id))
            .ToDictionary(n => n.Id, n => n);

        var lineageRecords = new List<ColumnLineageRecord>();
        var columnNameLookup = BuildColumnNameLookup(nodes);

        // Process each node in the hierarchy
        foreach (var node in nodes)
        {
            if (node.Metadata?.Columns == null) continue;

            foreach (var column in node.Metadata.Columns)
            {
                if (column.Sources == null) continue;

                foreach (var source in column.Sources)
                {
                    if (source?.ColumnReferences == null) continue;

                    foreach (var referencedColumn in source.ColumnReferences)
                    {
                        // A reference without both a node id and a column id cannot be resolved,
                        // so it is skipped.
                        if (string.IsNullOrEmpty(referencedColumn?.NodeID) || string.IsNullOrEmpty(referencedColumn.ColumnID)) continue;

                        var referencedNodeFound = parentNodeByNodeId.TryGetValue(referencedColumn.NodeID, out var referencedNode);
                        var referencedColumnFound = columnNameLookup.TryGetValue(
                            (referencedColumn.NodeID, referencedColumn.ColumnID),
                            out var referencedColumnName);

                        // Both lookups must succeed. References to nodes outside the list, or to
                        // unnamed columns, produce no record.
                        if (referencedNodeFound && referencedColumnFound)
                        {
                            // Argument order is the owning node id, then the source node and
                            // column, then the target node and column. The record links the
                            // referenced column to the column built from it.
                            ColumnLineageRecord record = new ColumnLineageRecord(
                                node.Id,
                                referencedNode.Name,
                                referencedColumnName,
                                node.Name,
                                column.Name
                                );
                            lineageRecords.Add(record);
                        }
                    }
                }
            }
        }

        return lineageRecords;
    }

    private static Dictionary<(string NodeId, string ColumnId), string> BuildColumnNameLookup(
        List<NodeDetails> nodes)
    {
        var lookup = new Dictionary<(string NodeId, string ColumnId), string>();

        foreach (var node in nodes)
        {
            if (node?.Metadata?.Columns == null)
            {
                continue;
            }

            foreach (var column in node.Metadata.Columns)
            {
                // Columns without an id or a name are left out, so references to them find
                // nothing.
                if (string.IsNullOrWhiteSpace(column.ColumnID) || string.IsNullOrWhiteSpace(column.Name))
                {
                    continue;
                }

                // Keyed by node and column together because column ids need not be unique across
                // nodes. A repeated key keeps the last name seen.
                lookup[(node.Id, column.ColumnID)] = column.Name;
            }
        }

        return lookup;
    }
}
