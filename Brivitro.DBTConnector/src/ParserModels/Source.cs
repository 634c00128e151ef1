/*
 * A source entry from the manifest's sources, also used for seed nodes, which Manifest converts by
 * copying node fields and using the seed name as Indentifier.
 */
using Brivitro.DBTConnector.Models;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Source
    {
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Package_name { get; set; }
        public string Name { get; set; }
        public string Source_description { get; set; }
        public string Indentifier { get; set; }
        public string Relation_name { get; set; }
        public string Unique_id { get; set; }
    } 
}
