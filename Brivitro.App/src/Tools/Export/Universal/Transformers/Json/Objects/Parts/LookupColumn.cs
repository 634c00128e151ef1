/*
 * JSON form of an element linked to a lookup. The constructor keeps the model only when it is a
 * LinkedColumnObject; for any other kind, every property serializes as null.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Lookups;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// A column (or other element) linked to a lookup: the object that holds it, with its
    /// documentation, and the element's name.
    /// </summary>
    internal class LookupColumn
    {
        private readonly LinkedColumnObject model;

        /// <summary>
        /// Null unless the model's object type string converts to an ObjectType.
        /// </summary>
        [JsonProperty("id")]
        public string Id => model == null ? null : SharedObjectTypeEnum.StringToType(model.ObjectType) is SharedObjectTypeEnum.ObjectType type
            ? LinkGenerator.ToObjectId(type, model.ObjectId)
            : null;

        /// <summary>
        /// The schema prefix appears only when a schema is set and ContextShowSchema is true.
        /// Schema "s" and name "t" give "s.t"; otherwise the value is just "t".
        /// </summary>
        [JsonProperty("object_name")]
        public string ObjectName => model == null ? null
            : string.IsNullOrEmpty(model.ObjectSchema) || !model.ContextShowSchema ? model.ObjectName : $"{model.ObjectSchema}.{model.ObjectName}";

        [JsonProperty("object_title")]
        public string ObjectTitle => model?.ObjectTitle;

        [JsonProperty("name")]
        public string Name => model?.LinkedElementName;

        [JsonProperty("documentation_id")]
        public string DocumentationId => model == null ? null : LinkGenerator.ToDocumntationObjectId(model.ObjectDocumentationId);

        [JsonProperty("documentation_name")]
        public string DocumentationName => model?.ObjectDocumentationTitle;

        public LookupColumn(IObjectLinkedToLookup model)
        {
            this.model = model as LinkedColumnObject;
        }
    }
}
