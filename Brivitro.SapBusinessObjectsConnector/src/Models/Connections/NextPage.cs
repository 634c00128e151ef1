using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

/// <summary>
/// The "next" object of a paged CMS query response; its deferred link points at the next page.
/// </summary>
public class NextPage
{
    [JsonPropertyName("__deferred")]
    public Deferred Deferred { get; set; }
}
