/*
 * Builds the JSON export form of a SQL query menu-tree item. The constructor reads the item's
 * model as ISqlQuery, wraps its columns, relations, unique keys, triggers and dependencies in
 * export part objects, and then gathers one list of custom-field names per part kind from those
 * parts. Newtonsoft.Json writes everything under the snake_case names in the attributes. Columns
 * get the parent Documentation model as context when the item sits directly under a Documentation
 * node. Columns, relations and triggers stay deferred LINQ queries, so each enumeration builds new
 * part objects, while keys are copied into an array once.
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
    internal class SqlQuery : ObjectBase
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
        /// Casts again on each access and is null when the model is not an ISqlQuery; the
        /// null-conditional chains below then leave every part property null.
        /// </summary>
        private ISqlQuery ModelAsISqlQuery => model as ISqlQuery;

        public SqlQuery(MenuTree.SqlQuery menuTreeItem) : base(menuTreeItem)
        {
            // Null when the parent is not a Documentation node or has no model, in which case each
            // Column is built with a null context.
            IDocumentation contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;

            Columns = ModelAsISqlQuery?.Columns?.Select(x => new Column(x, contextDocumentation));

            Relations = ModelAsISqlQuery?.Relations?.Select(x => new Parts.Relation(x));

            Keys = ModelAsISqlQuery?.Keys?.Select(x => new Key(x)).ToArray();

            Triggers = ModelAsISqlQuery?.Triggers?.Select(x => new Trigger(x));

            Dependencies = ModelAsISqlQuery?.Dependencies != null
                ? new Dependencies(ModelAsISqlQuery?.Dependencies)
                : null;

            columnsCustomFields = CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);

            relationsCustomFields = CustomField.GetUniqueNamesWithValue(Relations, x => x.Model.CustomFields);

            keysCustomFields = CustomField.GetUniqueNamesWithValue(Keys, x => x.Model.CustomFields);

            triggersCustomFields = CustomField.GetUniqueNamesWithValue(Triggers, x => x.Model.CustomFields);
        }
    }
}
