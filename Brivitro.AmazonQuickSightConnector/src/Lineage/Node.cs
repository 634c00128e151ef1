/*
 * A node of the logical-table tree built by TreeProcessor. It wraps one LogicalTable, with the map
 * key as Id and the alias as Name, and links to the tables joined below and the join above.
 */
using Amazon.QuickSight.Model;
using System.Collections.Generic;

namespace Brivitro.AmazonQuickSightConnector.Lineage
{
    public class Node
    {

        public string Id { get; set; }
        public string Name { get; set; }
        public LogicalTable LogicalTable { get; set; }

        public Node Parent { get; set; }
        public List<Node> Children { get; set; } = new List<Node>();
        /// <summary>
        /// The pair's Value must be non-null; BuildTree filters out null tables before creating
        /// nodes.
        /// </summary>
        public Node(KeyValuePair<string, LogicalTable> logicalTableWithId)
        {
            Id = logicalTableWithId.Key;
            Name = logicalTableWithId.Value.Alias;
            LogicalTable = logicalTableWithId.Value;
        }
    }
}
