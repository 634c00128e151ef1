/*
 * Builds the JSON export view of a report-like menu item. The constructor reads the model as
 * IReportLikeObject, wraps its columns and parameters in part objects and collects the custom
 * field names each set carries. The base summary is extended with link fields.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

class ReportLikeObject : ObjectBase
{
    IReportLikeObject ModelAsIReportLikeObject => model as IReportLikeObject;

    [JsonProperty("columns")]
    public IEnumerable<Column> Columns { get; private set; }
    [JsonProperty("columns_custom_fields")]
    public IList<string> ColumnsCustomFields { get; private set; }
    [JsonProperty("parameters")]
    public IEnumerable<Parameter> Parameters { get; private set; }
    [JsonProperty("parameters_custom_fields")]
    public IList<string> ParametersCustomFields { get; private set; }

    public ReportLikeObject(ReportLikeMenuTreeItem menuTreeItem) : base(menuTreeItem)
    {
        // Columns get the parent documentation's model as naming context; it is null unless the
        // parent is a MenuTree.Documentation.
        var contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;
        // Null when the model is not an IReportLikeObject.
        Columns = ModelAsIReportLikeObject?.Columns
            ?.Select(x => new Column(x, contextDocumentation));
        ColumnsCustomFields = CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);
        // Unlike Columns, parameters are materialized with ToArray before their custom fields are
        // gathered.
        Parameters = ModelAsIReportLikeObject?.Parameters
            ?.Select(x => new Parameter(x))
            ?.ToArray();
        ParametersCustomFields = CustomField.GetUniqueNamesWithValue(Parameters, x => x.Model.CustomFields);
    }

    protected override void SetAdditionalSummaryFields()
    {
        base.SetAdditionalSummaryFields();

        // URL and Embed URL are added after the base summary fields, each only when it is
        // non-empty.
        if (!string.IsNullOrEmpty(ModelAsIReportLikeObject?.URL))
            Summary.Add(new SummaryField("URL", ModelAsIReportLikeObject.URL));

        if (!string.IsNullOrEmpty(ModelAsIReportLikeObject?.EmbedURL))
            Summary.Add(new SummaryField("Embed URL", ModelAsIReportLikeObject.EmbedURL));
    }
}
