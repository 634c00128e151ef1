/*
 * Wrapper holding one entity plus its referred entities, kept as raw JSON.
 */
using Newtonsoft.Json.Linq;

namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    internal class EntityCollectionApiResponse
    {
        public JObject ReferredEntities { get; set; }
        public EntityAPIResponse Entity { get; set; }
    }
}
