/*
 * Holds the JSON object whose "elements" property carries the summary of elements.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    public record ListElementsResponse([property: JsonPropertyName("elements")] ElementsSummary Elements);
}
