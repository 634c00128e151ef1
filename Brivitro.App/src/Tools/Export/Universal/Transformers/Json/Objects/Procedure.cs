/*
 * Exports a procedure node with its parameters, its dependencies and the custom-field names used
 * by its parameters. Each part is taken from the model only when the model is an IProcedure.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Procedure : ObjectBase
{
    private IProcedure ModelAsIProcedure => model as IProcedure;

    [JsonProperty("parameters")]
    public Parameter[] Parameters { get; protected set; }

    [JsonProperty("parameters_custom_fields")]
    public IList<string> ParametersCustomFields { get; protected set; }

    [JsonProperty("dependencies")]
    public Dependencies Dependencies { get; protected set; }

    public Procedure(MenuTree.Procedure menuTreeItem) : base(menuTreeItem)
    {
        this.Parameters = ModelAsIProcedure?.Parameters?.Select(x => new Parameter(x)).ToArray();
        // A missing model or a null dependency set gives a null Dependencies entry instead of an
        // empty wrapper.
        this.Dependencies = ModelAsIProcedure?.Dependencies != null ? new Dependencies(ModelAsIProcedure?.Dependencies) : null;
        // Reads the Parameters array built above, so this line must follow that assignment.
        this.ParametersCustomFields = CustomField.GetUniqueNamesWithValue(Parameters, x => x.Model.CustomFields);
    }
}
