/*
 * Parses a catalog, from a target folder or from JSON text, into private JSON shapes, and turns
 * each entry that has metadata into a ParserModels.Node. Every node created by one instance shares
 * that instance's ModifyDate. For a file this is its last write time in UTC, and for JSON text it
 * is the parse time. IO and JSON parse errors are rethrown as DBTException, which DBTPackage
 * records as warnings.
 */
using Brivitro.DBTConnector.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Catalog
    {
        /// <summary>
        /// Stamped once per load and copied into every node by CreateNodeFromNodesModel.
        /// </summary>
        private DateTime ModifyDate { get; set; }
        private JsonModel JsonObj { get; set; }

        private Catalog()
        {
        }

        public static Catalog CatalogFromTargetPath(string targetPath)
        {
            var manifest = new Catalog();
            // The file name is fixed; only the folder comes from the caller.
            string file = Path.Combine(targetPath, "catalog.json");
            try
            {
                FileInfo fileInfo = new FileInfo(file);
                manifest.ModifyDate = fileInfo.LastWriteTimeUtc;

                manifest.JsonObj = JsonConvert.DeserializeObject<JsonModel>(File.ReadAllText(file));
                return manifest;
            }
            catch (IOException ex)
            {
                // Missing files also end up here, since FileNotFoundException and
                // DirectoryNotFoundException derive from IOException.
                throw new DBTException(ex.Message, ex);
            }
            catch (JsonReaderException ex)
            {
                throw new DBTException(ex.Message, ex);
            }
        }

        public static Catalog CatalogFromJson(string json)
        {
            var manifest = new Catalog();
            try
            {
                // Null or empty text returns null instead of a Catalog, so callers must allow for
                // a null result.
                if(string.IsNullOrEmpty(json))
                {
                    return null;
                }
                manifest.ModifyDate = DateTime.UtcNow;
                manifest.JsonObj = JsonConvert.DeserializeObject<JsonModel>(json);
                // Valid JSON without a nodes object, such as an empty object, is rejected.
                if (manifest.JsonObj == null || manifest.JsonObj.Nodes == null)
                {
                    throw new DBTException("Provided file is wrong dbt catalog.json file.");
                }

                return manifest;
            }
            catch (Exception ex) when (ex is IOException || ex is JsonReaderException || ex is JsonSerializationException)
            {
                throw new DBTException(ex.Message, ex);
            }
        }

        public List<Node> GetCatalogNodes()
        {
            var nodes = new List<Node>();
            // Entries with no metadata are dropped, and each kept node gets its dictionary key as
            // FullName.
            foreach (var nodeModel in JsonObj.Nodes)
            {
                var node = CreateNodeFromNodesModel(nodeModel.Value);
                if (node != null)
                {
                    node.FullName = nodeModel.Key;
                    nodes.Add(node);
                }
            }

            return nodes;
        }

        public Node GetNode(string nodeUniqueId)
        {
            // Looks up by dictionary key and, unlike GetCatalogNodes, leaves FullName unset.
            if (JsonObj.Nodes.TryGetValue(nodeUniqueId, out NodesModel nodesModel))
            {
                return CreateNodeFromNodesModel(nodesModel);
            }
            return null;
        }

        private Node CreateNodeFromNodesModel(NodesModel nodesModel)
        {
            if (nodesModel.Metadata == null)
            {
                return null;
            }

            // Columns is the same dictionary instance that came from the parsed JSON, keyed as in
            // the file.
            return new Node
            {
                Name = nodesModel.Metadata.Name,
                Type = nodesModel.Metadata.Type,
                Database = nodesModel.Metadata.Database,
                Comment = nodesModel.Metadata.Comment,
                Schema = nodesModel.Metadata.Schema,
                Columns = nodesModel.Columns,
                Unique_id = nodesModel.Unique_id,
                ModifyDate = ModifyDate
            };
        }

        /// <summary>
        /// Only the nodes section is read; other top-level keys are ignored by the deserializer.
        /// </summary>
        private class JsonModel
        {
            public Dictionary<string, NodesModel> Nodes { get; set; }
        }
        private class NodesModel
        {
            public MetadataObject Metadata { get; set; }
            /// <summary>
            /// Each column entry deserializes into ParserModels.Column, whose properties take the
            /// same-named JSON keys.
            /// </summary>
            public Dictionary<string, Column> Columns { get; set; }
            public string Unique_id { get; set; }
        }

        private class MetadataObject
        {
            public string Type { get; set; }
            public string Schema { get; set; }
            public string Name { get; set; }
            public string Database { get; set; }
            public string Comment { get; set; }
        }
    }
}
