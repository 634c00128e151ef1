/*
 * Wraps the JSON "connections" object so paging code can read its ConnectionSummary items.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

public record ListConnectionsResponse([property: JsonPropertyName("connections")] ConnectionsSummary Connections)
    : IPagedResponse<ConnectionSummary>
{
    /// <summary>
    /// Yields an empty sequence when either level is null.
    /// </summary>
    public IEnumerable<ConnectionSummary> Items => Connections?.Connections ?? Array.Empty<ConnectionSummary>();
}
