using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// A glossary term linked to an object, by its id in the export, name and description.
    /// </summary>
    internal class LinkedTerm
    {
        private readonly ITerm model;

        [JsonProperty("id")]
        public string Id => LinkGenerator.ToObjectId(Shared.Enums.SharedObjectTypeEnum.ObjectType.Term, model.Id);

        [JsonProperty("name")]
        public string Name => NameBuilder.For(model).Build() ?? model.Title;

        [JsonProperty("description")]
        public string Description => model.Description;

        public LinkedTerm(ITerm model)
        {
            this.model = model;
        }
    }
}
