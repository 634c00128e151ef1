/*
 * Output shapes for each catalog entity and its classifications, filled from API responses by
 * ModelsHelper.
 */
using Newtonsoft.Json.Linq;

namespace Brivitro.ApacheAtlasCatalog.Models.OutputModels
{
    public class Entity
    {
        public string Guid { get; set; }
        public string TypeName { get; set; }
        public string ServiceType { get; set; }
        public Newtonsoft.Json.Linq.JObject Attributes { get; set; }
        /// <summary>
        /// Holds GUIDs found anywhere in the relationship attributes, while Inputs and Outputs hold
        /// only those under the inputs and outputs keys.
        /// </summary>
        public List<string> RelatedObjectsGuids { get; set; }

        public List<string> Inputs { get; set; }

        public List<string> Outputs { get; set; }

        public List<EntityClassificationModel> Classifications { get; set; }
        public Dictionary<string,Newtonsoft.Json.Linq.JObject> BusinessMetaData { get; set; }
    }

    public class EntityClassificationModel
    {
        public string ClassificationTypeName { get; set; }

        public Dictionary<string, Newtonsoft.Json.Linq.JToken> Attributes { get; set; }

        /// <summary>
        /// A null response leaves both properties null instead of throwing.
        /// </summary>
        internal EntityClassificationModel(ResponseModels.Classification apiResponse)
        {
            this.ClassificationTypeName = apiResponse?.TypeName;
            this.Attributes = apiResponse?.Attributes;
        }
    }
}
