using Newtonsoft.Json;

#nullable disable
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

/// <summary>
/// The resource a cloud data set describes (file or table) and where it is stored.
/// </summary>
public class DataSetResourceAttributes
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("dataStoreName")]
    public string DataStoreName { get; set; }
}
