/*
 * JSON form of a key, whose values are read from the model at every serialization.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of a unique key or primary key, with the columns it is made of.
    /// </summary>
    internal class Key
    {
        internal IKey Model { get; }

        [JsonProperty("id")]
        public int Id => Model.Id;

        [JsonProperty("name")]
        public string Name => Model.Name;

        [JsonProperty("description")]
        public string Description => Model.Description;

        [JsonProperty("is_pk")]
        public bool IsPk => Model.IsPk;

        /// <summary>
        /// True only when the key's source is the User type; every other source gives false.
        /// </summary>
        [JsonProperty("is_user_defined")]
        public bool IsUserDefined => Model.Source == UserTypeEnum.UserType.User;

        /// <summary>
        /// The column paths are passed on as the model holds them.
        /// </summary>
        [JsonProperty("columns")]
        public IEnumerable<PathName> Columns => Model.Columns;

        /// <summary>
        /// Drops fields without a value and keeps the first field of each repeated name. Gives null
        /// when the model has no list.
        /// </summary>
        [JsonProperty("custom_fields")]
        public IDictionary<string, CustomField> CustomFields => Model.CustomFields?
            .Where(CustomField.HasValue)
            .GroupBy(x => x.Name)
            .ToDictionary(x => x.Key, x => new CustomField(x.First()));

        public Key(IKey model)
        {
            Model = model;
        }
    }
}
