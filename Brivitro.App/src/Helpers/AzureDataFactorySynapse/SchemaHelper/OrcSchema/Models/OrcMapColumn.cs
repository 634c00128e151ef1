/*
 * Yields a Set row for the map, then two rows at the next level under path.Name. The first is a
 * key row at position 1, typed from Key and always an Element; the second is the value, renamed
 * value, at position 2. Key holds only a type and never recurses. A missing Key still gives a key
 * row with a null type, while a missing Value adds nothing.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Models
{
    public class OrcMapColumn : OrcBaseColumn
    {
        public OrcMapKey Key { get; set; }

        public OrcBaseColumn Value { get; set; }

        public override IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path)
        {
            List<AdfModels.Column> columnRows = new()
            {
                new AdfModels.Column(Name, Type, position, level, path, SharedObjectSubtypeEnum.ObjectSubtype.Set)
            };

            position = 1;
            level++;
            path += "." + Name;
            columnRows.Add(new AdfModels.Column("key", Key?.Type, position, level, path, SharedObjectSubtypeEnum.ObjectSubtype.Element));
            position++;

            if (Value != null)
            {
                Value.Name = "value";
            }
            columnRows.AddRange(Value?.GetColumnRows(position, level, path) ?? new List<AdfModels.Column>());

            return columnRows;
        }
    }

    public class OrcMapKey
    {
        public string? Type { get; set; }
    }
}
