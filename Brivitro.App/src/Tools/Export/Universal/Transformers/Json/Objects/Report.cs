/*
 * Exports a report node with its columns, its parameters and the custom-field names each of them
 * uses, and adds URL rows to the base summary. When the report's parent is a documentation node,
 * each column is built with that node's model as context. The column custom-field names come from
 * the list returned by ObjectTools.FlattenColumns, not from the top-level columns alone.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Report : ObjectBase
{
    private IReport ModelAsIReport => model as IReport;

    [JsonProperty("columns")]
    public IEnumerable<Column> Columns { get; private set; }

    [JsonProperty("columns_custom_fields")]
    public IList<string> ColumnsCustomFields { get; private set; }

    [JsonProperty("parameters")]
    public IEnumerable<Parameter> Parameters { get; private set; }

    [JsonProperty("parameters_custom_fields")]
    public IList<string> ParametersCustomFields { get; private set; }

    public Report(MenuTree.Report menuTreeItem) : base(menuTreeItem)
    {
        // Null when the parent is not a documentation node, in which case every Column receives
        // null as its context.
        var contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;
        // Unlike Parameters, this is left as a deferred query, so each enumeration creates new
        // Column objects.
        this.Columns = ModelAsIReport?.Columns?.Select(x => new Column(x, contextDocumentation));
        this.ColumnsCustomFields = CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);
        this.Parameters = ModelAsIReport?.Parameters?.Select(x => new Parameter(x)).ToArray();
        this.ParametersCustomFields = CustomField.GetUniqueNamesWithValue(Parameters, x => x.Model.CustomFields);
    }

    protected override void SetAdditionalSummaryFields()
    {
        // The base rows come first. URL and then Embed URL are added only when they are non-empty.
        base.SetAdditionalSummaryFields();
        if (!string.IsNullOrEmpty(ModelAsIReport?.URL))
            Summary.Add(new SummaryField("URL", ModelAsIReport!.URL));

        if (!string.IsNullOrEmpty(ModelAsIReport?.EmbedURL))
            Summary.Add(new SummaryField("Embed URL", ModelAsIReport!.EmbedURL));
    }
}
