/*
 * Serializes the primary side of a relation as a reference target; the id and both names are
 * computed from the relation's primary model on each read.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;

internal class ColumnReference
{
    private readonly IRelation model;
    private readonly IDocumentation contextDocumentation;

    [JsonProperty("id")]
    public string ObjectId => LinkGenerator.ToObjectId(model.PrimaryModelType, model.PrimaryModel.Id);

    /// <summary>
    /// Name uses the stored documentation as context, while NameShowSchema passes no context and
    /// sets the flag to true.
    /// </summary>
    [JsonProperty("name")]
    public string Name => NameBuilder.For(model.PrimaryModel).Full().Build(contextDocumentation, false);
    [JsonProperty("name_show_schema")]
    public string NameShowSchema => NameBuilder.For(model.PrimaryModel).Full().Build(null, true);

    public ColumnReference(IRelation model, IDocumentation contextDocumentation)
    {
        this.model = model;
        this.contextDocumentation = contextDocumentation;
    }
}
