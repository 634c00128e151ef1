/*
 * JSON shape of a driver metadata file, mapping the lowercase uid, name and version keys to string
 * properties.
 */
using Newtonsoft.Json;

namespace Brivitro.App.Drivers.ODBC.Repositories
{
    public class DriverMetaFileJson
    {
        [JsonProperty("uid")]
        public string UID { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("version")]
        public string Version { get; set; }
    }
}
