/*
 * Builds the JSON export form of a structure menu-tree item. The constructor reads the item's
 * model as IStructure and wraps its columns, relations, unique keys and dependencies in export
 * part objects. It then collects custom-field names from the columns (flattened through
 * ObjectTools.FlattenColumns), relations and keys into separate lists. Newtonsoft.Json serializes
 * the properties and the public list fields under the snake_case names in their attributes.
 * Columns and relations remain deferred queries that create new part objects on each enumeration,
 * while keys are materialized once with ToArray.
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
    internal class Structure : ObjectBase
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
        /// Re-evaluated on every access; null when the model is not an IStructure, so the part
        /// properties assigned below come out null.
        /// </summary>
        private IStructure ModelAsIStructure => model as IStructure;

        public Structure(MenuTree.Structure menuTreeItem) : base(menuTreeItem)
        {
            IDocumentation contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;

            Columns = ModelAsIStructure?.Columns?.Select(x => new Column(x, contextDocumentation));

            Relations = ModelAsIStructure?.Relations?.Select(x => new Parts.Relation(x));

            Keys = ModelAsIStructure?.Keys?.Select(x => new Key(x)).ToArray();

            // A Dependencies wrapper is created only when the model supplies dependencies;
            // otherwise the serialized value is null.
            Dependencies = ModelAsIStructure?.Dependencies != null
                ? new Dependencies(ModelAsIStructure?.Dependencies)
                : null;

            // This enumerates Columns during construction; serialization runs the query again, so
            // the Column objects written out are not the same instances passed here.
            columnsCustomFields = CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);
            relationsCustomFields = CustomField.GetUniqueNamesWithValue(Relations, x => x.Model.CustomFields);
            keysCustomFields = CustomField.GetUniqueNamesWithValue(Keys, x => x.Model.CustomFields);
        }
    }
}
