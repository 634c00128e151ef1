/*
 * Carries the "uri" JSON field, which EntriesList reads as its next-page link.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

public class Deferred
{
    [JsonPropertyName("uri")]
    public string Uri { get; set; }
}
