/*
 * Reads one Avro schema field from JSON. ReadJson returns null for a JSON null. Otherwise it loads
 * the field into a JObject and uses the static Create to choose an AvroColumn subclass from the
 * JSON kind of its "type" value. It then fills that instance from the same JObject.
 */
using System;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Converters
{
    public class ColumnTypeConverter : CustomCreationConverter<AvroColumn>
    {
        public override AvroColumn Create(Type objectType) => new AvroColumn();

        public static AvroColumn Create(JObject jObject)
        {
            // A "type" that is missing or null gives a plain AvroColumn, for example
            // {"name":"id","type":"int"} gives AvroColumnStringType, and ["null","int"] gives the
            // array type.
            return jObject.Property("type")?.Value?.Type switch
            {
                JTokenType.Array => new AvroColumnArrayType(),
                JTokenType.Object => new AvroColumnObjectType(),
                JTokenType.String => new AvroColumnStringType(),
                _ => new AvroColumn(),
            };
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var jObject = JObject.Load(reader);

            var target = Create(jObject);

            // Populate runs on a fresh reader over the loaded JObject, because the original reader
            // has already been read past this object.
            serializer.Populate(jObject.CreateReader(), target);

            return target;
        }
    }
}
