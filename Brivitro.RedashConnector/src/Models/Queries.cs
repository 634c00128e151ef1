/*
 * Defines the JSON shape of the Redash query list: a results array of id, name, latest result id
 * and draft flag. RedashClient skips drafts and treats a null LatestQueryDataId as having no
 * result to fetch.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.RedashConnector.Models
{
    public class Queries
    {
        [JsonProperty("results")]
        public List<QueriesResults> Results { get; set; }
        public Queries()
        {
            Results = new List<QueriesResults>();
        }
    }

    public class QueriesResults
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("latest_query_data_id")]
        public int? LatestQueryDataId { get; set; }
        [JsonProperty("is_draft")]
        public bool IsDraft { get; set; }
    }
}
