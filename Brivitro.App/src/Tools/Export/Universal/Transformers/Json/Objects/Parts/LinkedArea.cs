using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// An area linked to an object, by its id in the export and its name.
    /// </summary>
    internal class LinkedArea
    {
        private readonly IArea model;

        [JsonProperty("id")]
        public string Id => LinkGenerator.ToAreaObjectId(model.Id, model.DatabaseClass);

        [JsonProperty("name")]
        public string Name => NameBuilder.For(model).Build() ?? model.Title;

        [JsonProperty("database_class")]
        public string DatabaseClass => SharedDatabaseClassEnum.TypeToString(model.DatabaseClass);

        public LinkedArea(IArea model)
        {
            this.model = model;
        }
    }
}
