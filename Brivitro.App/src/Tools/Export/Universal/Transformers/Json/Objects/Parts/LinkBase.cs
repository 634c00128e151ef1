/*
 * Serializes a data link to JSON with Newtonsoft by exposing the wrapped link's fields under fixed
 * property names. Each property is computed from the model on every read, so the output reflects
 * the model's state at serialization time.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming.Generators;
using Brivitro.App.DataRepository.Naming;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;

/// <summary>
/// Base class for data and logical links.
/// </summary>
internal abstract class LinkBase
{
    /// <summary>
    /// Set once in the constructor. A null model makes every property except Description throw when
    /// read.
    /// </summary>
    private readonly IDataLink model;

    [JsonProperty("id")]
    public string Id => LinkGenerator.ToObjectId(model.ObjectType.Value, model.ObjectId);
    [JsonProperty("object_name")]
    public string ObjectName => model.ObjectName;
    [JsonProperty("name")]
    public string Name => model.ObjectNameWithSchemaAndTitle;
    [JsonProperty("type")]
    public string Type => SharedObjectTypeEnum.TypeToString(model.ObjectType);
    [JsonProperty("subtype")]
    public string Subtype => SharedObjectSubtypeEnum.TypeToString(model.ObjectType, model.ObjectSubtype);
    [JsonProperty("object_menu_caption")]
    public string ObjectMenuCaption => SharedObjectTypeEnum.TypeToStringForMenu(model.ObjectType);
    [JsonProperty("is_user_defined")]
    public bool IsUserDefined => model.ObjectSource == UserTypeEnum.UserType.User;
    [JsonProperty("documentation_id")]
    public string DocumentationId => model.ObjectDocumentationDatabaseClass == SharedDatabaseClassEnum.DatabaseClass.Business
        ? LinkGenerator.ToGlossaryObjectId(model.ObjectDocumentationId)
        : LinkGenerator.ToDocumntationObjectId(model.ObjectDocumentationId);
    [JsonProperty("documentation_name")]
    public string DocumentationName => DocumentationNameGenerator.Generate(model.ObjectDocumentationTitle, model.ObjectDocumentationName, new NameOptions()
    {
        Title = true
    });
    [JsonProperty("description")]
    public string Description => null;

    public LinkBase(IDataLink model)
    {
        this.model = model;
    }
}
