/*
 * Builds the JSON export form of a table menu-tree item. The constructor reads the item's model as
 * ITable, wraps its columns, relations, unique keys, triggers and dependencies in export part
 * objects, and then gathers one list of custom-field names per part kind. Newtonsoft.Json writes
 * all of these under the snake_case names in their attributes. Columns are given the model of a
 * parent Documentation node as context, or null when the parent is something else.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Column = Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts.Column;
using CustomField = Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts.CustomField;
using IColumn = Brivitro.App.DataRepository.Models.IColumn;
using Key = Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts.Key;
using ObjectTools = Brivitro.App.Tools.Export.Universal.Transformers.Json.ObjectTools;
using Trigger = Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts.Trigger;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    internal class Table : ObjectBase
    {
        [JsonProperty("columns")]
        public IEnumerable<Column> Columns { get; private set; }

        [JsonProperty("relations")]
        public IEnumerable<Parts.Relation> Relations { get; private set; }

        [JsonProperty("unique_keys")]
        public IEnumerable<Key> Keys { get; private set; }

        [JsonProperty("triggers")]
        public IEnumerable<Trigger> Triggers { get; private set; }

        [JsonProperty("dependencies")]
        public Dependencies Dependencies { get; private set; }

        [JsonProperty("columns_custom_fields")]
        public IList<string> columnsCustomFields;

        [JsonProperty("relations_custom_fields")]
        public IList<string> relationsCustomFields;

        [JsonProperty("unique_keys_custom_fields")]
        public IList<string> keysCustomFields;

        [JsonProperty("triggers_custom_fields")]
        public IList<string> triggersCustomFields;

        /// <summary>
        /// Re-casts on each access; a model that is not an ITable makes every part property below
        /// null through the null-conditional chains.
        /// </summary>
        private ITable ModelAsITable => model as ITable;

        public Table(MenuTree.Table menuTreeItem) : base(menuTreeItem)
        {
            IDocumentation contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;

            Columns = ModelAsITable?.Columns?.Select(x => new Column(x, contextDocumentation));
            Relations = ModelAsITable?.Relations?.Select(x => new Parts.Relation(x));
            // Keys alone is copied into an array, so its Key objects are created once; the other
            // parts are deferred queries rebuilt on every enumeration, including the one
            // serialization performs.
            Keys = ModelAsITable?.Keys?.Select(x => new Key(x)).ToArray();
            Triggers = ModelAsITable?.Triggers?.Select(x => new Trigger(x));
            Dependencies = ModelAsITable?.Dependencies != null
                ? new Dependencies(ModelAsITable?.Dependencies)
                : null;

            // FlattenColumns is applied to the columns before names are collected, whereas
            // relations, keys and triggers are passed as they are.
            columnsCustomFields = CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);
            relationsCustomFields = CustomField.GetUniqueNamesWithValue(Relations, x => x.Model.CustomFields);
            keysCustomFields = CustomField.GetUniqueNamesWithValue(Keys, x => x.Model.CustomFields);
            triggersCustomFields = CustomField.GetUniqueNamesWithValue(Triggers, x => x.Model.CustomFields);
        }
    }
}
