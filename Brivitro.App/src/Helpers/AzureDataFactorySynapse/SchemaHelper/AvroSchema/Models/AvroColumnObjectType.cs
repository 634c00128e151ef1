/*
 * Field whose type is an inline schema object. It emits its own row and then descends into the
 * nested schema. A map adds one "value" child row. A record adds its fields' rows, each one level
 * deeper, with the field name appended to the path.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroColumnObjectType : AvroColumn
    {
        public AvroType Type { get; set; }

        protected override string GetTypeInString() => Type.GetTypeInString();

        public override IEnumerable<Column> GetColumnRows(int position, int level, string path)
        {
            var result = base.GetColumnRows(position, level, path).ToList();

            // For a map field named "m" on path "root", the child row is ("value", Values, 1,
            // level+1, "root.m").
            if (Type?.Type != null && Type.Type.Equals("map"))
            {
                path = $"{path}.{Name}";

                result.Add(new Column("value", Type.Values, 1, ++level, path, SharedObjectSubtypeEnum.ObjectSubtype.Map));
            }
            else if (Type.Type.Equals("record"))
            {
                // Positions of nested fields restart at 1 under each record, and every field gets
                // the same incremented level and path.
                var counter = 1;
                level++;
                path = $"{path}.{Name}";

                foreach (var column in Type.Fields)
                {
                    result.AddRange(column.GetColumnRows(counter, level, path));
                    counter++;
                }
            }

            return result;
        }
    }
}
