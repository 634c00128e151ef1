/*
 * One entity as the API returns it. ModelsHelper reads its type name, GUID, attributes,
 * relationship attributes, classifications and business attributes. Creator, times, custom
 * attributes and labels are carried but not read there.
 */
using System.Text.Json.Serialization;

namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    internal class EntityAPIResponse
    {
        public string TypeName { get; set; }
        public Newtonsoft.Json.Linq.JObject Attributes { get; set; }
        public string Guid { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public long CreateTime { get; set; }
        public long UpdateTime { get; set; }
        /// <summary>
        /// Searched recursively for GUID properties, with the inputs and outputs keys also read on
        /// their own.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject RelationshipAttributes { get; set; }
        public List<Classification> Classifications { get; set; }
        public Newtonsoft.Json.Linq.JObject CustomAttributes { get; set; }

        public Dictionary<string, Newtonsoft.Json.Linq.JObject> BusinessAttributes { get; set; }
        public List<string> Labels { get; set; }
    }
}
