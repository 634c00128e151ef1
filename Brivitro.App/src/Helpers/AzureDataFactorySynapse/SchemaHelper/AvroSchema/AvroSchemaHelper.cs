/*
 * Flattens an Avro record schema into column rows. The JSON is deserialized with the Avro
 * converter into an AvroRecord, and each top-level field is asked for its own rows at level 1,
 * with an empty path and a position counted from 1. GetObjectSubtype maps Avro type names to
 * subtypes.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Converters;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models;
using Brivitro.Shared.Enums;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema
{
    public class AvroSchemaHelper : ISchemaHelper
    {
        public IEnumerable<AdfModels.Column> GetColumns(string json)
        {
            List<AdfModels.Column> columnRows = new();

            var schema = JsonConvert.DeserializeObject<AvroRecord>(
                json,
                new ColumnTypeConverter());

            // A null schema, as from the JSON literal null, yields an empty list rather than an
            // exception.
            if (schema == null)
            {
                return columnRows;
            }

            var position = 1;
            foreach (var field in schema.Fields)
            {
                columnRows.AddRange(field.GetColumnRows(position, 1, string.Empty));
                position++;
            }

            return columnRows;
        }

        public static SharedObjectSubtypeEnum.ObjectSubtype GetObjectSubtype(string dataType)
        {
            if (string.IsNullOrEmpty(dataType))
            {
                return SharedObjectSubtypeEnum.ObjectSubtype.Column;
            }

            // Matching is exact and case-sensitive: array gives List, record gives Record and map
            // gives Set, so Array or a primitive such as string falls to Column.
            Dictionary<string, SharedObjectSubtypeEnum.ObjectSubtype> subtypeMapping = new()
            {
                { "array", SharedObjectSubtypeEnum.ObjectSubtype.List},
                { "record", SharedObjectSubtypeEnum.ObjectSubtype.Record},
                { "map", SharedObjectSubtypeEnum.ObjectSubtype.Set},
            };

            if (subtypeMapping.TryGetValue(dataType, out SharedObjectSubtypeEnum.ObjectSubtype subtype))
            {
                return subtype;
            }

            return SharedObjectSubtypeEnum.ObjectSubtype.Column;
        }
    }
}
