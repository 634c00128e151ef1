/*
 * Builds a tree from a dataset's logical table map, in which each join table is the parent of its
 * left and right operands, and traces column names upward through it. QuickSightDataSetTable seeds
 * a ColumnMap with a table's source columns and locates that table's node with FindNodeById.
 * GoUpToRoot then follows parent links, applying each node's renames and calculated columns, so
 * mapping targets end as the names used higher up. The map is changed in place and also returned.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.AmazonQuickSightConnector.Lineage
{
    public static class TreeProcessor
    {
        public static Node BuildTree(Dictionary<string, LogicalTable> logicalTableMap)
        {
            // Nodes are keyed by the logical table map keys, which are what join operands refer
            // to.
            var nodes = logicalTableMap.Where(x => x.Value != null).ToDictionary(pair => pair.Key, pair => new Node(pair));

            foreach (var pair in logicalTableMap)
            {
                var node = nodes[pair.Key];
                var value = pair.Value;

                // Only join tables get children, and each operand found gets this node as its
                // Parent.
                if (value.Source?.JoinInstruction != null)
                {
                    // An operand that is not a key of the node dictionary is skipped.
                    if (nodes.ContainsKey(value.Source.JoinInstruction.LeftOperand))
                    {
                        var leftChild = nodes[value.Source.JoinInstruction.LeftOperand];
                        node.Children.Add(leftChild);
                        leftChild.Parent = node;
                    }
                    if (nodes.ContainsKey(value.Source.JoinInstruction.RightOperand))
                    {
                        var rightChild = nodes[value.Source.JoinInstruction.RightOperand];
                        node.Children.Add(rightChild);
                        rightChild.Parent = node;
                    }
                }
            }
            // The root is the first node without a parent, and an empty map gives null. With
            // several unjoined tables, the one returned depends on enumeration order, and the
            // others stay outside the tree.
            return nodes.Values.FirstOrDefault(x => x.Parent == null);
        }
        public static ColumnMap GoUpToRoot(Node node, ColumnMap columnMap)
        {
            var current = node;
            // Walks from the given node to the root and stops once Parent is null; a null start
            // does nothing.
            for (bool toExplore = current != null; toExplore; toExplore = current != null)
            {
                var dataTransforms = current.LogicalTable?.DataTransforms;
                if (dataTransforms != null)
                {
                    foreach (var dataTransform in dataTransforms)
                    {
                        // Transforms run in list order, so a rename placed before a calculated
                        // column lets that column's expression refer to the new name.
                        if (dataTransform.RenameColumnOperation != null)
                        {
                            // Every mapping with that name is renamed, so duplicates take the new
                            // name too.
                            foreach (var sourceMap in columnMap.ColumnMappings.Where(x => x.TargetColumnName == dataTransform.RenameColumnOperation.ColumnName).ToList())
                            if (sourceMap != null)
                            {
                                sourceMap.TargetColumnName = dataTransform.RenameColumnOperation.NewColumnName;
                            }
                        }
                        if (dataTransform.CreateColumnsOperation != null)
                        {
                            foreach (var calculatedColumn in dataTransform.CreateColumnsOperation.Columns)
                            {
                                var fieldNames = CalculatedFieldHelper.GetFieldNamesUsedInExpression(calculatedColumn.Expression);

                                foreach (var field in fieldNames)
                                {
                                    // ToList takes a snapshot because Add below grows the same
                                    // list, which would break a live enumeration. Example: mapping
                                    // price→price and a column "total" with expression "{price} *
                                    // 2" adds price→total with that formula.
                                    foreach (var sourceMap in columnMap.ColumnMappings.Where(x => x.TargetColumnName == field).ToList())
                                    if (sourceMap != null)
                                    {
                                        // New mappings keep the original source name, so a
                                        // calculated column using two fields gets one mapping per
                                        // source.
                                        columnMap.ColumnMappings.Add(new ColumnMapping(sourceMap.SourceColumnName, calculatedColumn.ColumnName, calculatedColumn.Expression));
                                    }
                                }
                            }
                        }
                    }
                }
                current = current.Parent;
            }
            return columnMap;
        }
        /// <summary>
        /// Depth-first search from root that returns the first node whose Id matches. Tables left
        /// outside the tree are never found.
        /// </summary>
        public static Node FindNodeById(Node root, string id)
        {
            if (root == null)
                return null;

            if (root.Id == id)
                return root;

            foreach (var child in root.Children)
            {
                var result = TreeProcessor.FindNodeById(child, id);
                if (result != null)
                    return result;
            }

            return null;
        }
    }
}
