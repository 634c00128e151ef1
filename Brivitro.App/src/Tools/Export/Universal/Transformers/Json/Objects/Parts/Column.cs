/*
 * JSON form of a column for Newtonsoft serialization. Each property reads the model when
 * serialized, except the nested columns, which the constructor builds once and recursively.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of a column, with its nested columns (of a structure or a JSON document) under
    /// children and its custom field values by name.
    /// </summary>
    internal class Column
    {
        internal readonly IColumn model;
        /// <summary>
        /// Within this class it is only handed on to the child columns.
        /// </summary>
        private readonly IDocumentation contextDocumentation;

        [JsonProperty("id")]
        public int Id => model.Id;

        [JsonProperty("name")]
        public string Name => model.Name;

        [JsonProperty("title")]
        public string Title => model.Title;

        [JsonProperty("data_type")]
        public string DataType => model.DataType;

        [JsonProperty("description")]
        public string Description => model.Description;

        /// <summary>
        /// Values failing CustomField.HasValue are dropped, and for a repeated name the first field
        /// wins. A null list gives null, not an empty object.
        /// </summary>
        [JsonProperty("custom_fields")]
        public IDictionary<string, CustomField> CustomFields => model.CustomFields?
            .Where(CustomField.HasValue)
            .GroupBy(x => x.Name)
            .ToDictionary(x => x.Key, x => new CustomField(x.First()));

        [JsonProperty("linked_terms")]
        public IEnumerable<LinkedTerm> LinkedTerms => model.LinkedTerms?.Select(x => new LinkedTerm(x));

        [JsonProperty("children")]
        public IEnumerable<Column> Children { get; }

        public Column(IColumn model, IDocumentation contextDocumentation)
        {
            this.model = model;
            this.contextDocumentation = contextDocumentation;
            // Null when the model has no children; each child gets the same contextDocumentation.
            Children = model.Children?.Select(x => new Column(x, contextDocumentation)).ToArray();
        }
    }
}
