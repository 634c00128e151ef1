/*
 * Yields a List row, then its item renamed element at position 1, one level deeper, under
 * path.Name. A top-level list tags of STRING gives tags at level 1 with an empty path, then
 * element at level 2 with path .tags. The rename changes the deserialized item itself.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Models
{
    public class OrcListColumn : OrcBaseColumn
    {
        public OrcBaseColumn? Items { get; set; }

        public override IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path)
        {
            List<AdfModels.Column> columnRows = new()
            {
                new AdfModels.Column(Name, Type, position, level, path, SharedObjectSubtypeEnum.ObjectSubtype.List)
            };

            position = 1;
            level++;
            path += "." + Name;
            if (Items != null)
            {
                Items.Name = "element";
            }
            columnRows.AddRange(Items?.GetColumnRows(position, level, path) ?? new List<AdfModels.Column>());

            return columnRows;
        }
    }
}
