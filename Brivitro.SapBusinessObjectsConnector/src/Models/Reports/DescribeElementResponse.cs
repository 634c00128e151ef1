/*
 * Holds the JSON object whose "element" property carries one element specification.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    public record DescribeElementResponse([property: JsonPropertyName("element")] ElementSpecification Element);
}
