/*
 * Inline Avro type object, holding the parts of array, enum, map and record schemas, and
 * GetTypeInString renders its type name.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroType
    {
        public string Type { get; set; }

        public string Items { get; set; }

        public List<AvroColumn> Fields { get; set; } = new List<AvroColumn>();

        public string Name { get; set; }

        public string Values { get; set; }

        public string GetTypeInString()
        {
            if (Type?.Equals("array") ?? false)
            {
                // For example, items "string" gives "string[]", and an enum named "Color" gives
                // "enum: Color".
                return $"{Items}[]";
            }

            if (Type?.Equals("enum") ?? false)
            {
                return $"{Type}: {Name}";
            }

            return Type;
        }
    }
}
