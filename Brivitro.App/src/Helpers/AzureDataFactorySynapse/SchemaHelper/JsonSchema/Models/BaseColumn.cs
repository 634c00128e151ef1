/*
 * Base node of the JSON Schema tree, holding only its type. It yields one row when it has a name
 * and none when it is unnamed, as the root and array items are. Subclasses override GetColumnRows
 * to add their children.
 */
using System.Collections.Generic;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Models
{
    public class BaseColumn
    {
        public string? Type { get; set; }

        public virtual IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path, string name = null)
        {
            List<AdfModels.Column> columnRows = new();

            if (name != null)
            {
                columnRows.Add(new AdfModels.Column(name, Type, position, level, path, JsonSchemaHelper.GetObjectSubtype(Type)));
            }

            return columnRows;
        }
    }
}
