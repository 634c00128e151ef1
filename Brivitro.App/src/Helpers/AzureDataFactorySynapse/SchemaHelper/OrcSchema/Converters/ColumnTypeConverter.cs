/*
 * Lets Newtonsoft.Json build the OrcBaseColumn subclass that matches an ORC schema node. ReadJson
 * loads the node whole, and Create reads its exact-case type: MAP gives OrcMapColumn, LIST gives
 * OrcListColumn, STRUCT gives OrcStructColumn and anything else gives OrcBaseColumn. The
 * serializer then populates that instance, and because it carries this converter, nested nodes are
 * built the same way.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Converters
{
    public class ColumnTypeConverter : CustomCreationConverter<OrcBaseColumn>
    {
        public override OrcBaseColumn Create(Type objectType)
        {
            return new OrcBaseColumn();
        }

        public static OrcBaseColumn Create(JObject jObject)
        {
            string type = jObject.Property("type")?.Value?.ToString();

            return type switch
            {
                "MAP" => new OrcMapColumn(),
                "LIST" => new OrcListColumn(),
                "STRUCT" => new OrcStructColumn(),
                _ => new OrcBaseColumn(),
            };
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            JObject jObject = JObject.Load(reader);
            var target = Create(jObject);
            serializer.Populate(jObject.CreateReader(), target);

            return target;
        }
    }
}
