/*
 * Holds the JSON object whose "reports" property carries the summary of reports.
 */
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    public record ListReportsResponse([property: JsonPropertyName("reports")] ReportsSummary Reports);
}
