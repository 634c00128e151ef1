/*
 * Read-only Newtonsoft converter that builds a Cell from a JSON object: qHyperCubeDef becomes
 * Fields, qInfo becomes Info, title is kept only when it is a string, and a layers array is read
 * as nested cells. CanWrite is false, so Newtonsoft does not call WriteJson.
 */
using System.Collections.Generic;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.QlikSenseConnector.JsonConverters;

public class CellConverter : JsonConverter<Cell>
{
    public override bool CanWrite => false;

    public override void WriteJson(JsonWriter writer, Cell value, JsonSerializer serializer)
    {
    }

    public override Cell ReadJson(JsonReader reader, System.Type objectType, Cell existingValue, bool hasExistingValue,
        JsonSerializer serializer)
    {
        JObject obj = JObject.Load(reader);
        Cell cell = new Cell
        {
            Fields = obj["qHyperCubeDef"]?.ToObject<Fields>(serializer),
            Info = obj["qInfo"]?.ToObject<CellInfo>(serializer)
        };

        JToken titleToken = obj["title"];
        // A title that is missing, a number or an object yields a null Title rather than a thrown
        // conversion error.
        if (titleToken != null && titleToken.Type == JTokenType.String)
        {
            cell.Title = titleToken.ToString();
        }
        else
        {
            cell.Title = null;
        }

        JToken layersToken = obj["layers"];
        if (layersToken != null && layersToken.Type == JTokenType.Array)
        {
            // Nested layers go through the same serializer, so cells inside layers are read by
            // this converter again whenever it is registered on that serializer; without a layers
            // array Layers is left unset.
            cell.Layers = layersToken.ToObject<List<Cell>>(serializer);
        }

        return cell;
    }
}
