/*
 * Names a depended-on node by its location name and node name.
 */
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class Dependency
    {
        public string LocationName { get; set; }
        public string NodeName { get; set; }
    }
}
