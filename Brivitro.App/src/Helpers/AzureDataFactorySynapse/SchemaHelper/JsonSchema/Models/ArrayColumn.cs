/*
 * Emits a row typed as the item type plus []: object items give object[] and so Array, and missing
 * items give [] and so List. The unnamed item's rows then follow one level deeper under path.name,
 * so plain items add none and object items add their properties.
 */
using System.Collections.Generic;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Models
{
    public class ArrayColumn : BaseColumn
    {
        public BaseColumn? Items { get; set; }

        public override IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path, string name = null)
        {
            List<AdfModels.Column> columnRows = new()
            {
                new AdfModels.Column(name, Items?.Type + "[]", position, level, path, JsonSchemaHelper.GetObjectSubtype(Items?.Type + "[]"))
            };

            if (Items != null)
            {
                level++;
                path += "." + name;
                columnRows.AddRange(Items.GetColumnRows(1, level, path));
            }

            return columnRows;
        }
    }
}
