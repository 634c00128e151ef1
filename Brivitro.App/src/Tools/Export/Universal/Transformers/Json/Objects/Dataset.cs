/*
 * Turns a menu-tree dataset into a JSON export object. On top of ObjectBase it adds a column list
 * and the custom-field names found on those columns. When the dataset sits directly under a
 * documentation item, that item's model is passed to each column.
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
    class Dataset : ObjectBase
    {
        /// <summary>
        /// Null when the base model is not an IDataset, and in that case Columns is null too.
        /// </summary>
        private IDataset ModelAsIDataset
        {
            get
            {
                return model as IDataset;
            }
        }

        [JsonProperty("columns")]
        public IEnumerable<Parts.Column> Columns { get; private set; }
        [JsonProperty("columns_custom_fields")]
        public IList<string> ColumnsCustomFields { get; private set; }

        public Dataset(MenuTree.Dataset menuTreeItem) : base(menuTreeItem)
        {
            // Only a direct Documentation parent supplies context, and any other parent gives
            // null.
            IDocumentation contextDocumentation = (menuTreeItem.Parent as MenuTree.Documentation)?.Model;
            SetSummary();
            // Select is deferred, so each enumeration of Columns builds new Column objects.
            Columns = ModelAsIDataset?.Columns?.Select(x =>new Parts.Column(x, contextDocumentation));
            ColumnsCustomFields = Parts.CustomField.GetUniqueNamesWithValue(ObjectTools.FlattenColumns(Columns), x => x.model.CustomFields);
        }
    }
}
