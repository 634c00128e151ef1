/*
 * A classification on an entity, as the API returns it, with its attribute values kept as raw
 * JTokens; EntityClassificationModel carries over only TypeName and Attributes.
 */
using Newtonsoft.Json.Linq;

namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    internal class Classification
    {
        public string TypeName { get; set; }

        public Dictionary<string, JToken> Attributes { get; set; }
        public string EntityGuid { get; set; }
        public string EntityStatus { get; set; }
        public bool Propagate { get; set; }
        public bool RemovePropagationsOnEntityDelete { get; set; }
    }
}
