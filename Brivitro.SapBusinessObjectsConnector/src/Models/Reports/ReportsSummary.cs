using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    public record ReportsSummary(IEnumerable<ReportSummary> Reports = null)
    {
        /// <summary>
        /// A null argument falls back to an empty list.
        /// </summary>
        [JsonPropertyName("report")]
        public IEnumerable<ReportSummary> Reports { get; init; } = Reports ?? [];
    }
}
