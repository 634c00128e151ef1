/*
 * Describes a sheet cell as read from JSON through CellConverter. It holds the hypercube
 * definition with dimensions and measures, the engine id and type, a title, and nested layers.
 * Name and CellType carry no JSON attribute.
 */
using Brivitro.QlikSenseConnector.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
[JsonConverter(typeof(CellConverter))]
public class Cell
{
    [JsonProperty("qHyperCubeDef")]
    public Fields Fields { get; set; }
    [JsonProperty("qInfo")]
    public CellInfo Info { get; set; }
    [JsonProperty("title")]
    public string Title { get; set; }
    [JsonProperty("layers")]
    public List<Cell> Layers { get; set; }
    public string Name { get; set; }
    public string CellType { get; set; }
}

/// <summary>
/// Holds the engine id and type of a cell. The id is the cell's segment in the external ids built
/// for cells and fields.
/// </summary>
public class CellInfo
{
    [JsonProperty("qId")]
    public string Id { get; set; }
    [JsonProperty("qType")]
    public string Type { get; set; }
}
