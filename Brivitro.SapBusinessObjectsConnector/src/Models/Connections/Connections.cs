/*
 * Record types that System.Text.Json maps to connection payloads: a full Connection, a list of
 * connection ids under "connection", and a wrapper holding one Connection.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

public record Connection(
    [property: JsonPropertyName("@type")] string Type,
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("cuid")] string Cuid,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("folderId")] int FolderId,
    [property: JsonPropertyName("path")] string Path,
    [property: JsonPropertyName("database")] string Database,
    [property: JsonPropertyName("networkLayer")] string NetworkLayer
);


public record ConnectionsSummary(IEnumerable<ConnectionSummary> Connections = null)
{
    /// <summary>
    /// Built with null or no argument, this holds an empty sequence rather than null, so callers
    /// can enumerate it directly.
    /// </summary>
    [JsonPropertyName("connection")]
    public IEnumerable<ConnectionSummary> Connections { get; init; } = Connections ?? [];
}

public record ConnectionSummary([property: JsonPropertyName("id")] int Id);

public record DescribeConnectionResponse([property: JsonPropertyName("connection")] Connection Connection);
