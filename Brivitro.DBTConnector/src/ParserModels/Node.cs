/*
 * One node as read from either file. Manifest entries fill fields such as Resource_type,
 * Depends_on and Test_metadata, while catalog nodes are built from metadata fields such as Type
 * and Comment, plus their columns. Resource_type is nullable, so a node without one keeps null.
 * Columns start as an empty dictionary, and GetColumns returns a new list of its values.
 */
using Brivitro.DBTConnector.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Node
    {
        /// <summary>
        /// Catalog.GetCatalogNodes sets this to the node's key in the catalog.
        /// </summary>
        public string FullName { get; set; }
        public DBTNodeTypeEnum.NodeType? Resource_type { get; set; }
        public string Type { get; set; }
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public string Unique_id { get; set; }
        public string Raw_sql { get; set; }
        public string Raw_code { get; set; }
        public ConfigModel Config { get; set; }
        public TestMetadataModel Test_metadata { get; set; }
        public DependsOnModel Depends_on { get; set; }
        /// <summary>
        /// Read from the node itself; Manifest uses it to match unique and accepted_values tests to
        /// a column.
        /// </summary>
        public string Column_name { get; set; }
        public string Comment { get; set; }
        public Dictionary<string, Column> Columns { get; set; } = new Dictionary<string, Column>();
        public DateTime? ModifyDate { get; set; }
        public string Package_name { get; set; }
        public string Relation_name { get; set; }

        public List<Column> GetColumns()
        {
            return Columns.Values.ToList();
        }
    }
}
