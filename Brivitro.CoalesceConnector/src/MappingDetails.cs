/*
 * Pairs a database name with a schema name, both plain strings.
 */
namespace Brivitro.CoalesceConnector
{
    public class MappingDetails
    {
        public string Database { get; set; }
        public string Schema { get; set; }
    }
}
