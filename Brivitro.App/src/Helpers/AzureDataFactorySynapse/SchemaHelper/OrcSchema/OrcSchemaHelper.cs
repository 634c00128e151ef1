/*
 * Turns an ORC schema, a JSON array of column nodes, into flat rows. The converter builds each
 * node as its ORC subclass, and each top-level node is asked for its rows at level 1, with an
 * empty path and a position counted from 1. A null result, as from the JSON literal null, gives an
 * empty list. GetObjectSubtype maps type names to subtypes.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Converters;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Models;
using System.Collections.Generic;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema
{
    public class OrcSchemaHelper : ISchemaHelper
    {
        public IEnumerable<AdfModels.Column> GetColumns(string json)
        {
            List<OrcBaseColumn>? schema = JsonConvert.DeserializeObject<List<OrcBaseColumn>>(
                json,
                new ColumnTypeConverter());

            List<AdfModels.Column> columnRows = [];

            if (schema != null)
            {
                int position = 1;
                foreach (var schemaRow in schema)
                {
                    columnRows.AddRange(schemaRow.GetColumnRows(position, 1, string.Empty));
                    position++;
                }
            }

            return columnRows;
        }

        /// <summary>
        /// A "[]" suffix gives List unless the map names the type, as for "object[]". Null, empty
        /// or unknown types yield Column.
        /// </summary>
        public static SharedObjectSubtypeEnum.ObjectSubtype GetObjectSubtype(string dataType)
        {
            if (string.IsNullOrEmpty(dataType))
            {
                return SharedObjectSubtypeEnum.ObjectSubtype.Column;
            }

            Dictionary<string, SharedObjectSubtypeEnum.ObjectSubtype> subtypeMapping = new()
            {
                { "object[]", SharedObjectSubtypeEnum.ObjectSubtype.Array},
                { "Id", SharedObjectSubtypeEnum.ObjectSubtype.ObjectId},
                { "object", SharedObjectSubtypeEnum.ObjectSubtype.Object},
            };

            // Order matters here: the map guard lets object[] reach the lookup and give Array,
            // while string[] gives List. Lookups are case-sensitive, so Id gives ObjectId but id
            // gives Column.
            if (dataType.EndsWith("[]") && !subtypeMapping.ContainsKey(dataType))
            {
                return SharedObjectSubtypeEnum.ObjectSubtype.List;
            }

            if (subtypeMapping.TryGetValue(dataType, out SharedObjectSubtypeEnum.ObjectSubtype subtype))
            {
                return subtype;
            }

            return SharedObjectSubtypeEnum.ObjectSubtype.Column;
        }
    }
}
