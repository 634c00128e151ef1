/*
 * Yields a Record row, then each property, named by its dictionary key and numbered from 1, one
 * level deeper under path.Name. Top-level addr with city STRING gives addr at level 1 with an
 * empty path, then city at position 1, level 2, path .addr. A null property still uses up a
 * position.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Models
{
    public class OrcStructColumn : OrcBaseColumn
    {
        public Dictionary<string, OrcBaseColumn> Properties { get; set; } = new Dictionary<string, OrcBaseColumn>();

        public override IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path)
        {
            List<AdfModels.Column> columnRows = new()
            {
                new AdfModels.Column(Name, Type, position, level, path, SharedObjectSubtypeEnum.ObjectSubtype.Record)
            };

            position = 1;
            level++;
            path += "." + Name;

            if (Properties == null)
            {
                return columnRows;
            }

            foreach (var property in Properties)
            {
                if (property.Value != null)
                {
                    property.Value.Name = property.Key;
                }
                columnRows.AddRange(property.Value?.GetColumnRows(position, level, path) ?? new List<AdfModels.Column>());
                position++;
            }

            return columnRows;
        }
    }
}
