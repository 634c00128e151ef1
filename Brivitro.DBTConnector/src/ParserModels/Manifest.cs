/*
 * Parses a manifest, from a target folder or from JSON text, and answers lookups over its nodes,
 * sources and parent map. Model nodes are all nodes except tests and seeds, and seeds are
 * converted to Source alongside real sources. Column facts come from test nodes: a not_null test
 * makes a column non-nullable, a unique test marks it unique, and an accepted_values test supplies
 * its values. Each of these is found by scanning every node. Loading stamps each node with a
 * ModifyDate, and read or parse failures are rethrown as DBTException.
 */
using Brivitro.DBTConnector.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Manifest
    {
        /// <summary>
        /// Top-level shape; only nodes, sources and parent_map are read.
        /// </summary>
        public class JsonModel
        {
            public Dictionary<string, Node> Nodes { get; set; }
            public Dictionary<string, Source> Sources { get; set; }
            public Dictionary<string, List<string>> Parent_map { get; set; }
        }
        public JsonModel JsonObj { get; private set; }

        private Manifest()
        {

        }

        public static Manifest ManifestFromTargetPath(string targetPath)
        {
            var manifest = new Manifest();
            string file = Path.Combine(targetPath, "manifest.json");
            try
            {
                FileInfo fileInfo = new FileInfo(file);
                // Unlike ManifestFromJson, this path does not check for nodes or a parent map.
                manifest.JsonObj = JsonConvert.DeserializeObject<JsonModel>(File.ReadAllText(file));
                foreach (var node in manifest.JsonObj.Nodes.Values)
                {
                    // All nodes share the file's last write time in UTC.
                    node.ModifyDate = fileInfo.LastWriteTimeUtc;
                }

                return manifest;
            }
            catch (IOException ex)
            {
                throw new DBTException("Error while reading file '" + file + "': " + ex.Message, ex);
            }
            catch (JsonReaderException ex)
            {
                throw new DBTException("Error while parsing file '" + file + "': " + ex.Message, ex);
            }
        }

        public static Manifest ManifestFromJson(string json)
        {
            var manifest = new Manifest();
            try
            {
                manifest.JsonObj = JsonConvert.DeserializeObject<JsonModel>(json);
                if (manifest.JsonObj == null || manifest.JsonObj.Nodes == null)
                {
                    throw new DBTException("Provided file is wrong dbt manifest.json file.");
                }
                // A catalog also has nodes, so a missing parent map is what tells the two files
                // apart.
                if (manifest.JsonObj.Parent_map == null)
                {
                    throw new DBTException("Provided file is wrong dbt manifest.json file. Probably catalog.json was loaded rather than manifest.json.");
                }
                foreach (var node in manifest.JsonObj.Nodes.Values)
                {
                    // Nodes parsed from text get the parse time as their ModifyDate.
                    node.ModifyDate = DateTime.UtcNow;
                }

                return manifest;
            }
            catch (Exception ex) when (ex is IOException || ex is JsonReaderException || ex is JsonSerializationException)
            {
                throw new DBTException("Error while parsing file: " + ex.Message, ex);
            }
        }

        public Node GetNode(string nodeUniqueId)
        {
            // Scans the nodes by their Unique_id field rather than by dictionary key, and returns
            // null when none matches.
            return JsonObj.Nodes.Values.Where(x => x.Unique_id == nodeUniqueId).FirstOrDefault();
        }

        public Source GetSourceNode(string sourceNodeUniqueId)
        {
            return JsonObj.Sources.Values.Where(x => x.Unique_id == sourceNodeUniqueId).FirstOrDefault();
        }

        public Source GetSeedNode(string seedNodeUniqueId)
        {
            var seedNode = JsonObj.Nodes.Values.Where(x => x.Unique_id == seedNodeUniqueId).FirstOrDefault();
            if (seedNode == null)
            {
                return null;
            }

            // Seeds are reshaped into Source, with the seed's name also used as Indentifier, the
            // same mapping GetSeedNodes uses.
            var source = new Source
            {
                Database = seedNode.Database,
                Schema = seedNode.Schema,
                Package_name = seedNode.Package_name,
                Name = seedNode.Name,
                Source_description = seedNode.Description,
                Indentifier = seedNode.Name,
                Relation_name = seedNode.Relation_name,
                Unique_id = seedNode.Unique_id
            };
            return source;
        }

        public List<Node> GetModelNodes()
        {
            var result = new List<Node>();
            // Nodes with no resource type are kept, since null differs from both Test and Seed.
            result.AddRange(JsonObj.Nodes.Values.Where(x => x.Resource_type != DBTNodeTypeEnum.NodeType.Test
                                                         && x.Resource_type != DBTNodeTypeEnum.NodeType.Seed));
            return result;
        }

        public List<Source> GetSourceNodes()
        {
            return JsonObj.Sources.Values.ToList();
        }

        public Source GetSourceOrSeedNode(string sourceOrSeedUniqueId)
        {
            // Builds the full combined list on each call, then takes the first id match.
            return GetSourceOrSeedNodes().Where(x => x.Unique_id == sourceOrSeedUniqueId).FirstOrDefault();
        }

        public List<Source> GetSourceOrSeedNodes()
        {
            // ToList gives a new list, so appending seeds leaves the manifest's Sources dictionary
            // untouched.
            var result = GetSourceNodes();
            result.AddRange(GetSeedNodes());
            return result;
        }

        public List<Source> GetSeedNodes()
        {
            List<Source> seedNodes = JsonObj.Nodes.Values
                .Where(x => x.Resource_type == DBTNodeTypeEnum.NodeType.Seed)
                .Select(seed => new Source
                {
                    Database = seed.Database,
                    Schema = seed.Schema,
                    Package_name = seed.Package_name,
                    Name = seed.Name,
                    Source_description = seed.Description,
                    Indentifier = seed.Name,
                    Relation_name = seed.Relation_name,
                    Unique_id = seed.Unique_id
                }).ToList();

            return seedNodes;
        }

        public List<Node> GetRelationshipTestNodes()
        {
            // Non-test nodes may have no Test_metadata, which is why the null-conditional is used.
            return JsonObj.Nodes.Values.Where(x => x.Resource_type == DBTNodeTypeEnum.NodeType.Test && x.Test_metadata?.Name == "relationships").ToList();
        }

        public bool IsColumnNullable(string nodeUniqueId, string columnName)
        {
            // The column is matched through the test's kwargs column name, using exact,
            // case-sensitive equality.
            var testNode = JsonObj.Nodes.Where(x => x.Value.Resource_type == DBTNodeTypeEnum.NodeType.Test &&
                                              x.Value.Test_metadata?.Name == "not_null" &&
                                              (x.Value.Depends_on?.Nodes?.Contains(nodeUniqueId) ?? false) &&
                                               x.Value.Test_metadata?.Kwargs?.Column_name == columnName)
                                            .FirstOrDefault();
            // FirstOrDefault on a dictionary gives a default pair with a null Key when nothing
            // matched. So no test means nullable, and a matching not_null test means not nullable.
            return testNode.Key == null;
        }

        public bool IsColumnUnique(string nodeUniqueId, string columnName)
        {
            // Unlike the not_null check, the column is matched on the test node's own Column_name
            // field.
            var testNode = JsonObj.Nodes.Where(x => x.Value.Resource_type == DBTNodeTypeEnum.NodeType.Test &&
                                              x.Value.Test_metadata?.Name == "unique" &&
                                              (x.Value.Depends_on?.Nodes?.Contains(nodeUniqueId) ?? false) &&
                                               x.Value.Column_name == columnName)
                                            .FirstOrDefault();
            // A matching unique test makes the column unique; no match gives false.
            return testNode.Key != null;
        }

        public List<object> GetNodeAcceptedValues(string nodeUniqueId, string columnName)
        {
            var result = new List<object>();
            // Only the first matching accepted_values test that has kwargs is used, and its values
            // are copied into a new list.
            var acceptedValuesNode = JsonObj.Nodes.Values.Where(x => x.Resource_type == DBTNodeTypeEnum.NodeType.Test &&
                                               x.Test_metadata?.Name == "accepted_values" &&
                                               (x.Depends_on?.Nodes?.Contains(nodeUniqueId) ?? false) &&
                                               x.Column_name == columnName &&
                                               x.Test_metadata?.Kwargs != null)
                                             .FirstOrDefault();
            // With no such test the result is an empty list, the same default a merged Column
            // starts with.
            if (acceptedValuesNode == null)
            {
                return result;
            }
            result.AddRange(acceptedValuesNode.Test_metadata.Kwargs.Values);
            return result;
        }
    }
}
