/*
 * Wraps one lookup value for JSON output; every property reads the wrapped model when accessed, so
 * serialization reflects the model at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of a value of a lookup.
    /// </summary>
    internal class LookupValue
    {
        internal readonly ILookupValue model;

        [JsonProperty("id")]
        public int Id => model.Id;

        [JsonProperty("value")]
        public string Value => model.Value;

        [JsonProperty("name")]
        public string Name => model.Name;

        [JsonProperty("title")]
        public string Title => model.Title;

        [JsonProperty("description")]
        public string Description => model.Description;

        [JsonProperty("map_to")]
        public string MapTo => model.MapTo;

        /// <summary>
        /// Blank fields are dropped, then fields sharing a name are grouped and only the first
        /// kept, which keeps ToDictionary from throwing on duplicates; fields A="x", A="y", B=" "
        /// give {A: x}, and a null model list gives null.
        /// </summary>
        [JsonProperty("custom_fields")]
        public IDictionary<string, CustomField> CustomFields => model.CustomFields?
            .Where(CustomField.HasValue)
            .GroupBy(x => x.Name)
            .ToDictionary(x => x.Key, x => new CustomField(x.First()));

        public LookupValue(ILookupValue model)
        {
            this.model = model;
        }
    }
}
