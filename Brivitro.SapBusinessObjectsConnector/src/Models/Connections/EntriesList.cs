/*
 * Deserializes one page of entries and exposes it through the paging interface so callers can
 * follow each page's link to the next.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Connections;

public class EntriesList : IPagedResponseWithNextPageLink<Entry>
{
    [JsonPropertyName("next")]
    public NextPage NextPage { get; set; }

    [JsonPropertyName("entries")]
    public List<Entry> Entries { get; set; }

    /// <summary>
    /// A missing "entries" array yields an empty sequence instead of null.
    /// </summary>
    public IEnumerable<Entry> Items => Entries ?? new List<Entry>();

    /// <summary>
    /// Null when "next" or its "deferred" object is absent.
    /// </summary>
    public string NextPageLink => NextPage?.Deferred?.Uri;
}
