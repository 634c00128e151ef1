using Newtonsoft.Json;

#nullable disable
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

/// <summary>
/// A data connection as the repository ("qrs/dataconnection") lists it, or built from a cloud
/// data source.
/// </summary>
public class DataConnection
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("connectionstring")]
    public string ConnectionString { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    public DataConnection()
    {
    }

    public DataConnection(SourceItem sourceItem)
    {
        Id = sourceItem.Id;
        Name = sourceItem.Name;
        ConnectionString = sourceItem.ConnectionString;
        Type = sourceItem.Type;
    }
}
