/*
 * Loads a manifest and, when one is available, a catalog, either from a target folder or from JSON
 * text, and answers queries by merging the two. Catalog read failures are kept as warning lines
 * instead of being thrown, and so are manifest failures in the JSON constructor, so callers should
 * check HasWarnings and show WarningMessage before importing. Model nodes come from the manifest
 * and are paired with catalog nodes. Their columns are joined by case-insensitive name and given
 * nullability, uniqueness and accepted values from the manifest's test nodes. Relationships come
 * from relationship tests that depend on exactly two model nodes, and sources and seeds are both
 * returned as Source objects.
 */
using Brivitro.DBTConnector.Helpers;
using Brivitro.DBTConnector.Models;
using Brivitro.DBTConnector.ParserModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Column = Brivitro.DBTConnector.Models.Column;
using Node = Brivitro.DBTConnector.Models.Node;
using Source = Brivitro.DBTConnector.Models.Source;

namespace Brivitro.DBTConnector
{
    public class DBTPackage
    {
        /// <summary>
        /// Null when no catalog was supplied, when it was empty or when it failed to load; node
        /// queries then use manifest data alone.
        /// </summary>
        public Catalog Catalog { get; set; }
        /// <summary>
        /// Left null when the JSON constructor fails to parse the manifest; the folder constructor
        /// lets that failure escape instead.
        /// </summary>
        public Manifest Manifest { get; set; }

        /// <summary>
        /// Set only by the folder constructor, which uses it to find the target path and to decide
        /// whether a catalog exists.
        /// </summary>
        private readonly FilesFinder fileFinder;
        /// <summary>
        /// Collected in load order and joined by WarningMessage; HasWarnings reports whether any
        /// were added.
        /// </summary>
        private readonly List<string> warningMessages = new List<string>();

        public DBTPackage(string packagePath)
        {
            fileFinder = new FilesFinder(packagePath);

            // A warning from locating the catalog is recorded first, ahead of any catalog parse
            // error below.
            if (!string.IsNullOrEmpty(fileFinder.CatalogWarningMessage))
            {
                warningMessages.Add(fileFinder.CatalogWarningMessage);
            }

            // This call is not inside a try, so a DBTException from reading or parsing
            // manifest.json leaves the constructor and no package is created.
            Manifest = Manifest.ManifestFromTargetPath(fileFinder.TargetPath);

            try
            {
                // The catalog is optional here: without one, Catalog stays null and nodes are
                // built from the manifest alone.
                if (fileFinder.HasCatalog)
                {
                    Catalog = Catalog.CatalogFromTargetPath(fileFinder.TargetPath);
                }
            }
            catch (DBTException ex)
            {
                // A catalog failure is turned into a warning and leaves Catalog null, so the load
                // goes on with manifest data only.
                warningMessages.Add("Error occurred while reading catalog file: " + ex.Message);
            }
        }

        /// <summary>
        /// Both arguments are JSON contents, not paths; they go straight to the FromJson parsers as
        /// text.
        /// </summary>
        public DBTPackage(string manifestFile, string catalogFile)
        {
            try
            {
                Manifest = Manifest.ManifestFromJson(manifestFile);
            }
            catch (DBTException ex)
            {
                // Unlike the folder constructor, a manifest failure here is only a warning and
                // leaves Manifest null, so the node, relationship and source queries return empty
                // or null results.
                warningMessages.Add("Error occurred while reading manifest file: " + ex.Message);
            }

            // A null or empty catalog string means no catalog was supplied, and it is not treated
            // as a warning.
            if (!string.IsNullOrEmpty(catalogFile))
            {
                try
                {
                    Catalog = Catalog.CatalogFromJson(catalogFile);
                }
                catch (DBTException ex)
                {
                    warningMessages.Add("Error occurred while reading catalog file: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// With no warnings this still yields a newline followed by the prompt, so check
        /// HasWarnings before showing it.
        /// </summary>
        public string WarningMessage => string.Join(Environment.NewLine, warningMessages) + Environment.NewLine +
                                        "Import is still possible, but some data will not be saved. Do you want to continue?";
        public bool HasWarnings => warningMessages.Any();

        /// <summary>
        /// Returns null when the manifest is missing or has no node with this unique id. The
        /// catalog node, if any, is looked up by the same id, whereas GetModelNodes pairs catalog
        /// nodes by database, schema and name.
        /// </summary>
        public Node GetModelNode(string nodeUnqiueId)
        {
            var manifestNode = Manifest?.GetNode(nodeUnqiueId);
            var catalogNode = Catalog?.GetNode(nodeUnqiueId);
            if (manifestNode == null)
            {
                return null;
            }

            return SynchronizeManifestCatalogNode(manifestNode, catalogNode);
        }

        public List<Node> GetModelNodes()
        {
            // Null when the manifest failed to load; SynchronizeManifestCatalogNodes turns that
            // into an empty list.
            var manifestNodes = Manifest?.GetModelNodes();

            if (Catalog != null)
            {
                var catalogNodes = Catalog.GetCatalogNodes();
                return SynchronizeManifestCatalogNodes(manifestNodes, catalogNodes);
            }

            return SynchronizeManifestCatalogNodes(manifestNodes, null);
        }

        /// <summary>
        /// Looks up the node's DBTUniqueId in the manifest's parent map and returns that list
        /// itself, not a copy, so changing it changes the manifest. An id with no entry gives a new
        /// empty list.
        /// </summary>
        public List<string> GetNodeParentsIds(Node node)
        {
            if (Manifest.JsonObj.Parent_map.TryGetValue(node.DBTUniqueId, out List<string> parentsIds))
            {
                return parentsIds;
            }

            return new List<string>();
        }

        public List<Relationship> GetRelationships()
        {
            var result = new List<Relationship>();
            if (Manifest == null)
            {
                return result;
            }
            // Relationship tests are the manifest's test nodes whose test metadata name is
            // relationships.
            var relationshipNodes = Manifest.GetRelationshipTestNodes();
            foreach (var relationshipNode in relationshipNodes)
            {
                // Only tests tied to exactly two nodes are used, one for the referenced side and
                // one for the tested model.
                if (relationshipNode.Depends_on.Nodes.Count == 2)
                {
                    // Captures the text between ref(' and the last quote after it on the line, so
                    // "ref('customers')" yields customers; a string without ref(' gives an empty
                    // Value.
                    var nameRegex = new Regex("(?<=ref\\(\\').*(?=\\')", RegexOptions.Compiled);
                    var dependedNode1Id = relationshipNode.Depends_on.Nodes[0];
                    var dependedNode2Id = relationshipNode.Depends_on.Nodes[1];
                    var nodeToName = nameRegex.Match(relationshipNode.Test_metadata.Kwargs.To).Value;
                    var nodeModelName = nameRegex.Match(relationshipNode.Test_metadata.Kwargs.Model).Value;

                    // If either id resolves to no manifest node, GetModelNode returns null and the
                    // test is skipped.
                    var node1 = GetModelNode(dependedNode1Id);
                    var node2 = GetModelNode(dependedNode2Id);
                    if (node1 != null && node2 != null)
                    {
                        var fieldName = relationshipNode.Test_metadata.Kwargs.Field;
                        var columnName = relationshipNode.Test_metadata.Kwargs.Column_name;

                        // Each side is picked by comparing the nodes' aliases with the extracted
                        // names, falling back to node2. Example: with depends_on [customers,
                        // orders], to ref('customers') and model ref('orders'), node1's alias
                        // matches To, so PKNode is customers. It does not match Model, so FKNode
                        // is node2, orders. Field names the referenced column and Column_name the
                        // tested one.
                        var relationship = new Relationship
                        {
                            PKNode = node1.Alias == nodeToName ? node1 : node2,
                            FKNode = node1.Alias == nodeModelName ? node1 : node2,
                            PKColumnName = fieldName,
                            FKColumnName = columnName,
                        };
                        result.Add(relationship);
                    }
                }
            }
            return result;
        }

        public Source GetSourceNode(string sourceUniqueId)
        {
            // Sources are searched before seeds, so when a source and a seed share a unique id,
            // the source wins.
            var sourceNode = Manifest?.GetSourceOrSeedNode(sourceUniqueId);
            if (sourceNode == null)
            {
                return null;
            }

            return new Source(sourceNode);
        }

        public List<Source> GetSourceNodes()
        {
            var result = new List<Source>();
            if (Manifest == null)
            {
                return result;
            }
            // Manifest sources come first, followed by seed nodes converted to Source.
            var sourceNodes = Manifest.GetSourceOrSeedNodes();
            foreach (var sourceNode in sourceNodes)
            {
                var source = new Source(sourceNode);
                result.Add(source);
            }

            return result;
        }

        public List<UniqueColumnDbt> GetUniqueColumns()
        {
            List<UniqueColumnDbt> result = new List<UniqueColumnDbt>();
            // Works on merged nodes, so IsUnique already reflects the manifest's unique tests.
            var modelNodes = GetModelNodes();

            foreach (Node modelNode in modelNodes)
            {
                var uniqueColumns = modelNode.Columns.Where(column => column.IsUnique);

                foreach (Column uniqueColumn in uniqueColumns)
                {
                    var uniqueColumnDTO = new UniqueColumnDbt(modelNode.Name, modelNode.Schema, uniqueColumn.Name, modelNode.Database);
                    result.Add(uniqueColumnDTO);
                }
            }

            return result;
        }

        /// <summary>
        /// In this class it is called only with a name taken from one of the two lists, so at least
        /// one column is present. A manifest-only or catalog-only column gets the single-source
        /// constructor.
        /// </summary>
        private Column SynchronizeManifestCatalogColumn(ParserModels.Column manifestColumn, ParserModels.Column catalogColumn)
        {
            if (catalogColumn == null)
            {
                return new Column(manifestColumn);
            }
            if (manifestColumn == null)
            {
                return new Column(catalogColumn);
            }

            return new Column(manifestColumn, catalogColumn);
        }

        private Node SynchronizeManifestCatalogNode(ParserModels.Node manifestNode, ParserModels.Node catalogNode)
        {
            // Names are gathered manifest first, then catalog, and deduplicated ignoring case.
            // Distinct keeps the first spelling, so manifest order is kept and catalog-only
            // columns follow. Example: manifest [id, Name] and catalog [ID, NAME, created_at] give
            // id, Name, created_at.
            var manifestColumns = manifestNode.GetColumns();
            var catalogColumns = catalogNode != null ? catalogNode.GetColumns() : new List<ParserModels.Column>();
            var allColumnNames = manifestColumns.Select(x => x.Name).ToList();
            allColumnNames.AddRange(catalogColumns.Select(x => x.Name).ToList());
            var distinctColumnNames = allColumnNames.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var allColumns = new List<Column>();
            var columnIndex = 1;
            foreach (var columnName in distinctColumnNames)
            {
                // Both sides use the same case-insensitive comparison. In the example, manifest id
                // and catalog ID are combined, and the result is named ID, the catalog spelling.
                var manifestColumn = manifestColumns.Where(col => col.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                var catalogColumn = catalogColumns.Where(col => col.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                var synchronizedColumn = SynchronizeManifestCatalogColumn(manifestColumn, catalogColumn);
                // Test lookups use the merged name, and Manifest compares it with exact equality,
                // so a test naming id does not match a column spelled ID. This step also needs
                // Manifest to be non-null.
                synchronizedColumn.Nullable = Manifest.IsColumnNullable(manifestNode.Unique_id, synchronizedColumn.Name);
                synchronizedColumn.IsUnique = Manifest.IsColumnUnique(manifestNode.Unique_id, synchronizedColumn.Name);
                synchronizedColumn.AcceptedValues = Manifest.GetNodeAcceptedValues(manifestNode.Unique_id, synchronizedColumn.Name);
                // Replaces any index from the source columns with a 1-based position in merged
                // order, giving 1, 2, 3 for the example.
                synchronizedColumn.Index = columnIndex++;
                allColumns.Add(synchronizedColumn);
            }

            if (catalogNode == null)
            {
                return new Node(manifestNode, allColumns);
            }
            return new Node(manifestNode, catalogNode, allColumns);
        }

        private List<Node> SynchronizeManifestCatalogNodes(List<ParserModels.Node> manifestNodes, List<ParserModels.Node> catalogNodes)
        {
            var nodes = new List<Node>();

            if (manifestNodes == null)
            {
                return nodes;
            }

            foreach (var manifestNode in manifestNodes)
            {
                ParserModels.Node catalogNode = null;
                if (catalogNodes != null)
                {
                    // Catalog nodes are paired by database, schema and name, ignoring case, and
                    // the first match is taken. An unmatched manifest node still becomes a
                    // manifest-only Node.
                    catalogNode = catalogNodes.Where(x => x.Database.Equals(manifestNode.Database, StringComparison.OrdinalIgnoreCase)
                                                         && x.Schema.Equals(manifestNode.Schema, StringComparison.OrdinalIgnoreCase)
                                                         && x.Name.Equals(manifestNode.Name, StringComparison.OrdinalIgnoreCase))
                                                   .FirstOrDefault();
                }

                var newNode = SynchronizeManifestCatalogNode(manifestNode, catalogNode);
                nodes.Add(newNode);
            }

            return nodes;
        }
    }
}
