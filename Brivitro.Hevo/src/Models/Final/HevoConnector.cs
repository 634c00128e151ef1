using System.Collections.Generic;
using System.Linq;
using Brivitro.Hevo.Models.Raw;
using Newtonsoft.Json.Linq;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// Source or destination of a pipeline; config values are kept as text (objects and arrays as
    /// their JSON).
    /// </summary>
    public class HevoConnector
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public Dictionary<string, string> Config { get; set; }

        public HevoConnector(RawHevoConnector rawConnector)
        {
            Name = rawConnector.Name;
            Type = rawConnector.Type;
            Config = rawConnector.Config?.ToDictionary(
                pair => pair.Key,
                pair => pair.Value == null || pair.Value.Type == JTokenType.Null
                    ? null
                    : pair.Value.Type == JTokenType.String ? (string)pair.Value : pair.Value.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
