/*
 * Turns JSON Schema text into flat column rows. The converter builds a BaseColumn tree, and
 * GetColumns starts the recursion at the root with no name, so an object root emits no row of its
 * own and its properties appear at level 1 with an empty path. GetObjectSubtype is the subtype
 * lookup that the JSON column classes use.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Converters;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Models;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema
{

    public class JsonSchemaHelper : ISchemaHelper
    {
        public IEnumerable<AdfModels.Column> GetColumns(string json)
        {
            // For {"type":"object","properties":{"a":{"type":"string"}}} the result is one row:
            // name a, type string, position 1, level 1, empty path and subtype Column. A plain
            // typed root such as {"type":"string"} gives no rows, because BaseColumn emits only
            // named nodes.
            BaseColumn? schema = JsonConvert.DeserializeObject<BaseColumn>(
                    json,
                    new ColumnTypeConverter());

            if (schema != null)
            {
                return schema.GetColumnRows(1, 1, string.Empty, null);
            }
            return Array.Empty<AdfModels.Column>();
        }

        /// <summary>
        /// Shared by the JSON column classes. A "[]" suffix gives List unless the map names the
        /// type, as for "object[]", and null, empty or unknown types give Column.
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
                { "object", SharedObjectSubtypeEnum.ObjectSubtype.Object}
            };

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
