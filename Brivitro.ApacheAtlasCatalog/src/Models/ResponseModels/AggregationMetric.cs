/*
 * Holds per-facet name and count lists. The JsonPropertyName names take effect only under
 * System.Text.Json, and ServiceType binds by its own property name.
 */
using System.Text.Json.Serialization;

namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    internal class AggregationMetric
    {
        [JsonPropertyName("__typeName")]
        public List<MetricObject> TypeName { get; set; }
        [JsonPropertyName("__state")]
        public List<MetricObject> State { get; set; }
        public List<MetricObject> ServiceType { get; set; }
        [JsonPropertyName("Asset.owner")]
        public List<MetricObject> AssetOwner { get; set; }
    }

    internal class MetricObject
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
