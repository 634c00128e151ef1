/*
 * Maps a JSON object whose cells array becomes an array of Cells.
 */
using Newtonsoft.Json;


#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Data
{
    [JsonProperty("cells")]
    public Cells[] Cells { get; set; }
}
