/*
 * Exports the repository root as an object with the fixed title "Repository", typed as a database,
 * and with an empty description. Its summary table starts with a Type row that uses the singular
 * display name for the database type. That row is followed by one row for each custom field on the
 * repository model that has a value, in model order.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Repository : IObject
{
    internal MenuTree.Repository menuTreeItem;
    internal IRepositoryModel model;

    [JsonProperty("title")]
    public string Title => "Repository";

    [JsonProperty("object_type")]
    public string ObjectType => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

    public string DisplayType => SharedObjectTypeEnum.TypeToStringForSingle(SharedObjectTypeEnum.ObjectType.Database);

    [JsonProperty("description")]
    public string Description => string.Empty;

    /// <summary>
    /// Delegates to the menu node, so the id comes from that node and not from the model.
    /// </summary>
    public string ObjectId => menuTreeItem.ObjectId;

    [JsonProperty("summary")]
    public IList<SummaryField> Summary { get; private set; }

    public Repository(MenuTree.Repository menuTreeItem)
    {
        this.menuTreeItem = menuTreeItem;
        this.model = menuTreeItem.Model;

        SetSummaryTable();
    }

    private void SetSummaryTable()
    {
        Summary = new List<SummaryField>()
        {
            new SummaryField("Type", DisplayType),
        };

        // Because of the HasValue filter, a repository with no filled-in custom fields gets a
        // summary that holds only the Type row.
        foreach (var customField in model.CustomFields.Where(x => CustomField.HasValue(x)))
        {
            var customFieldValue = new SummaryFieldCustomFieldValue(customField);
            Summary.Add(new SummaryField(customField.Name, customFieldValue));
        }
    }


}
