/*
 * Node configuration from the manifest; only the materialization setting is read.
 */
namespace Brivitro.DBTConnector.ParserModels
{
    public class ConfigModel
    {
        public string Materialized { get; set; }
    }
}
