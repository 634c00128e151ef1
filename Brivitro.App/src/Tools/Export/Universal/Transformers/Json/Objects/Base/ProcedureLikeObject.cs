/*
 * Builds the JSON form of a procedure-like object from its menu tree item. The base class supplies
 * the model, which is read as IProcedureLikeObject to fill the parameters, the dependencies and
 * the parameter custom-field names, all during construction.
 */
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base
{
    class ProcedureLikeObject : ObjectBase
    {
        /// <summary>
        /// Null when the model does not implement IProcedureLikeObject, so every use below goes
        /// through ?.
        /// </summary>
        private IProcedureLikeObject ModelAsIProcedureLikeObject => model as IProcedureLikeObject;

        [JsonProperty("parameters")]
        public Parameter[] Parameters { get; protected set; }
        [JsonProperty("parameters_custom_fields")]
        public IList<string> ParametersCustomFields { get; protected set; }
        [JsonProperty("dependencies")]
        public Dependencies Dependencies { get; protected set; }

        public ProcedureLikeObject(ProcedureLikeMenuTreeItem menuTreeItem) : base(menuTreeItem)
        {
            // Stays null when the model is not procedure-like or has no parameter list.
            Parameters = ModelAsIProcedureLikeObject?.Parameters?.Select(x => new Parameter(x)).ToArray();
            Dependencies = ModelAsIProcedureLikeObject?.Dependencies == null ? null : new Dependencies(ModelAsIProcedureLikeObject?.Dependencies);
            // Must run after Parameters is assigned, because it reads the wrapped Parameter
            // objects.
            ParametersCustomFields = CustomField.GetUniqueNamesWithValue(Parameters, x => x.Model.CustomFields);
        }
    }
}
