using Newtonsoft.Json;

#nullable disable
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

/// <summary>
/// One cell of a sheet's layout: the visual object it shows and its place on the sheet grid.
/// </summary>
public class Cells
{
    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("col")]
    public int Col { get; set; }

    [JsonProperty("row")]
    public int Row { get; set; }

    [JsonProperty("colspan")]
    public int Colspan { get; set; }

    [JsonProperty("rowspan")]
    public int Rowspan { get; set; }
}
