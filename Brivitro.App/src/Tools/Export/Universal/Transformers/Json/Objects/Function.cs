/*
 * Turns a menu-tree function into a JSON export object. On top of ObjectBase it adds its
 * parameters, its dependencies and the custom-field names found on those parameters. Parameters
 * and Dependencies are null when the model is not an IFunction.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class Function : ObjectBase
    {
        private IFunction ModelAsIFunction
        {
            get
            {
                return model as IFunction;
            }
        }

        [JsonProperty("parameters")]
        public Parts.Parameter[] Parameters { get; private set; }
        [JsonProperty("parameters_custom_fields")]
        public IList<string> ParametersCustomFields { get; private set; }
        [JsonProperty("dependencies")]
        public Parts.Dependencies Dependencies { get; private set; }

        public Function(MenuTree.Function menuTreeItem) : base(menuTreeItem)
        {
            // ToArray builds the parameters once, so ParametersCustomFields and serialization see
            // the same Parameter objects.
            Parameters = ModelAsIFunction?.Parameters?.Select(x => new Parts.Parameter(x)).ToArray();
            // Wraps the dependency data only when the model has it; otherwise the property stays
            // null.
            Dependencies = ModelAsIFunction?.Dependencies != null ? new Parts.Dependencies(ModelAsIFunction?.Dependencies) : null;
            // Custom-field names are read from each parameter's underlying model.
            ParametersCustomFields = Parts.CustomField.GetUniqueNamesWithValue(Parameters, x => x.Model.CustomFields);
        }
    }
}
