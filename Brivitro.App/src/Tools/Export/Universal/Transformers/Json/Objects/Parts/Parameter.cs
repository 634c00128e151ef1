/*
 * JSON form of a parameter, with its linked terms and custom fields. Every property reads the
 * model at serialization time.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of a parameter of a procedure, function or report.
    /// </summary>
    internal class Parameter
    {
        internal IParameter Model { get; }

        [JsonProperty("id")]
        public int Id => Model.Id;

        [JsonProperty("name")]
        public string Name => Model.Name;

        [JsonProperty("mode")]
        public string Mode => Model.Mode;

        [JsonProperty("data_type")]
        public string DataType => Model.DataType;

        [JsonProperty("description")]
        public string Description => Model.Description;

        /// <summary>
        /// Null when the model has no linked terms; otherwise a lazy projection with one LinkedTerm
        /// per entry.
        /// </summary>
        [JsonProperty("linked_terms")]
        public IEnumerable<LinkedTerm> LinkedTerms => Model.LinkedTerms?.Select(x => new LinkedTerm(x));

        /// <summary>
        /// Keeps only fields that pass CustomField.HasValue, and the first of each repeated name.
        /// Gives null if the model holds no list.
        /// </summary>
        [JsonProperty("custom_fields")]
        public IDictionary<string, CustomField> CustomFields => Model.CustomFields?
            .Where(CustomField.HasValue)
            .GroupBy(x => x.Name)
            .ToDictionary(x => x.Key, x => new CustomField(x.First()));

        public Parameter(IParameter model)
        {
            Model = model;
        }
    }
}
