/*
 * Builds the JSON export view of a table-like menu item. The constructor reads the model as
 * ITableLikeObject, wraps its columns, relations, unique keys and triggers in part objects and
 * wraps its dependencies when present. It then derives the custom field names for each collection,
 * which reads the wrapped collections and so must come after them.
 */
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

abstract class TableLikeObject : ObjectBase
{
    [JsonProperty("columns_custom_fields")]
    public IList<string> columnsCustomFields;
    [JsonProperty("relations_custom_fields")]
    public IList<string> relationsCustomFields;
    [JsonProperty("unique_keys_custom_fields")]
    public IList<string> keysCustomFields;
    [JsonProperty("triggers_custom_fields")]
    public IList<string> triggersCustomFields;
    ITableLikeObject ModelAsITableLikeObject => model as ITableLikeObject;

    [JsonProperty("columns")]
    public IEnumerable<Column> Columns { get; private set; }
    [JsonProperty("relations")]
    public IEnumerable<Relation> Relations { get; private set; }
    [JsonProperty("unique_keys")]
    public IEnumerable<Key> Keys { get; private set; }
    [JsonProperty("triggers")]
    public IEnumerable<Trigger> Triggers { get; private set; }
    [JsonProperty("dependencies")]
    public Dependencies Dependencies { get; private set; }

    public TableLikeObject(TableLikeMenuTreeItem menuTreeItem) : base(menuTreeItem)
    {
        // Naming context for columns; null unless the parent menu item is a
        // MenuTree.Documentation.
        var contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;
        // Each collection is null when the model is not an ITableLikeObject.
        Columns = ModelAsITableLikeObject?.Columns
            ?.Select(x => new Column(x, contextDocumentation));
        Relations = ModelAsITableLikeObject?.Relations
            ?.Select(x => new Relation(x));
        // Only keys are materialized with ToArray; columns, relations and triggers stay deferred
        // queries.
        Keys = ModelAsITableLikeObject?.Keys
            ?.Select(x => new Key(x))
            ?.ToArray();
        Triggers = ModelAsITableLikeObject?.Triggers
            ?.Select(x => new Trigger(x));
        // Dependencies stays null when the model has none or is not an ITableLikeObject.
        Dependencies = ModelAsITableLikeObject?.Dependencies != null ? new Dependencies(ModelAsITableLikeObject?.Dependencies) : null;
        // Column custom fields are taken from the column list after it passes through
        // ObjectTools.FlattenColumns.
        columnsCustomFields = CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);
        relationsCustomFields = CustomField.GetUniqueNamesWithValue(Relations, x => x.Model.CustomFields);
        keysCustomFields = CustomField.GetUniqueNamesWithValue(Keys, x => x.Model.CustomFields);
        triggersCustomFields = CustomField.GetUniqueNamesWithValue(Triggers, x => x.Model.CustomFields);

    }
}
