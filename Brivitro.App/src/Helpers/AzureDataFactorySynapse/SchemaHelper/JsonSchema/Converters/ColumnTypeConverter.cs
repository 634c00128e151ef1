/*
 * Lets Newtonsoft.Json build the BaseColumn subclass that the node's type names: object gives
 * ObjectColumn, array gives ArrayColumn, and anything else gives BaseColumn. The serializer
 * carries this converter, so nested columns are routed through it as well.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema.Converters
{
    public class ColumnTypeConverter : CustomCreationConverter<BaseColumn>
    {
        public override BaseColumn Create(Type objectType)
        {
            return new BaseColumn();
        }

        public static BaseColumn Create(JObject jObject)
        {
            string type = jObject.Property("type")?.Value?.ToString();

            return type switch
            {
                "object" => new ObjectColumn(),
                "array" => new ArrayColumn(),
                _ => new BaseColumn(),
            };
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            // The node is loaded whole so that its type can be read before the instance exists.
            // Populate then fills that instance from a fresh reader over the same JObject.
            JObject jObject = JObject.Load(reader);
            var target = Create(jObject);
            serializer.Populate(jObject.CreateReader(), target);

            return target;
        }
    }
}
