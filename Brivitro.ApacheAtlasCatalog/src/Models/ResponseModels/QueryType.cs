/*
 * Search result body: Type is read from queryType, and Entities stays null when the reply has no
 * entities list.
 */
using System.Text.Json.Serialization;

namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    internal class QueryType
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "queryType")]
        public string Type { get; set; }
        public List<GuidObject> Entities { get; set; } = null;
    }
}
