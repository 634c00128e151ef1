/*
 * Yields a row for a named object, then its properties in dictionary order. Each property is named
 * by its key, numbered from 1, placed one level deeper and given a path with .name appended. An
 * unnamed object, such as the root or an array item, adds only its properties, at the level and
 * path it was given.
 */
using System.Collections.Generic;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Models
{
    public class ObjectColumn : BaseColumn
    {
        public Dictionary<string, BaseColumn> Properties { get; private set; } = new Dictionary<string, BaseColumn>();

        public override IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path, string name = null)
        {
            List<AdfModels.Column> columnRows = new();

            if (name != null)
            {
                columnRows.Add(new AdfModels.Column(name, Type, position, level, path, JsonSchemaHelper.GetObjectSubtype(Type)));
                path += "." + name;
                level++;
            }

            int position_i = 1;

            foreach (string propertyName in Properties.Keys)
            {
                columnRows.AddRange(Properties[propertyName].GetColumnRows(position_i, level, path, propertyName));
                position_i++;
            }

            return columnRows;
        }
    }
}
