/*
 * JSON form of a relation, with all values read from the model when it is serialized.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of a relation: its name and title, and the object on the primary key side.
    /// </summary>
    internal class Relation
    {
        internal IRelation Model { get; }

        [JsonProperty("id")]
        public int Id => Model.Id;

        [JsonProperty("name")]
        public string Name => Model.Name;

        [JsonProperty("title")]
        public string Title => Model.Title;

        [JsonProperty("description")]
        public string Description => Model.Description;

        /// <summary>
        /// Null when the relation has no primary model. Otherwise it is a ColumnReference built
        /// from the relation itself, with null as its second argument.
        /// </summary>
        [JsonProperty("primary_object")]
        public ColumnReference PrimaryObject => Model.PrimaryModel != null ? new ColumnReference(Model, null) : null;

        /// <summary>
        /// Valueless fields are dropped and the first of each repeated name is kept; a null list
        /// gives null.
        /// </summary>
        [JsonProperty("custom_fields")]
        public IDictionary<string, CustomField> CustomFields => Model.CustomFields?
            .Where(CustomField.HasValue)
            .GroupBy(x => x.Name)
            .ToDictionary(x => x.Key, x => new CustomField(x.First()));

        public Relation(IRelation model)
        {
            Model = model;
        }
    }
}
