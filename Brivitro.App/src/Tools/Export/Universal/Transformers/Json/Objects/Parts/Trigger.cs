/*
 * JSON form of a trigger that turns its boolean flags into readable text for its timing and its
 * operations.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of a trigger: when it fires (before, after or instead of) and on which operations.
    /// </summary>
    internal class Trigger
    {
        internal ITrigger Model { get; }

        [JsonProperty("id")]
        public int Id => Model.Id;

        [JsonProperty("name")]
        public string Name => Model.Name;

        [JsonProperty("description")]
        public string Description => Model.Description;

        /// <summary>
        /// The first set flag in the order Before, After, InsteadOf wins. With none set, the value
        /// is null.
        /// </summary>
        [JsonProperty("when")]
        public string When => Model.Before ? "Before" : Model.After ? "After" : Model.InsteadOf ? "Instead Of" : null;

        /// <summary>
        /// Lists the set operations in the fixed order Insert, Update, Delete: OnInsert and
        /// OnDelete give "Insert, Delete". With none set, the result is an empty string, not null.
        /// </summary>
        [JsonProperty("on")]
        public string On => string.Join(", ", new[]
        {
            Model.OnInsert ? "Insert" : null,
            Model.OnUpdate ? "Update" : null,
            Model.OnDelete ? "Delete" : null
        }.Where(x => x != null));

        [JsonProperty("script")]
        public string Script => Model.Script;

        [JsonProperty("custom_fields")]
        public IDictionary<string, CustomField> CustomFields => Model.CustomFields?
            .Where(CustomField.HasValue)
            .GroupBy(x => x.Name)
            .ToDictionary(x => x.Key, x => new CustomField(x.First()));

        public Trigger(ITrigger model)
        {
            Model = model;
        }
    }
}
