/*
 * Defines the Newtonsoft JSON shapes for Redash dashboards. Dashboards holds the list response,
 * with id, slug and draft flag per entry. Dashboard is the full response, whose widgets reach the
 * visualization id and the id of the query behind it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.RedashConnector.Models
{
    public class Dashboard
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("slug")]
        public string Slug { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("widgets")]
        public List<Widgets> Widgets { get; set; }
        [JsonProperty("is_archived")]
        public bool IsArchived { get; set; }
        [JsonProperty("is_draft")]
        public bool IsDraft { get; set; }
        /// <summary>
        /// Public field without a JsonProperty attribute; ObjectSynchronizationForRedashObject uses
        /// it as the dashboard Url and appends "?fullscreen" for EmbedUrl.
        /// </summary>
        public string url;
    }

    public class Widgets
    {
        [JsonProperty("visualization")]
        public VisualID Widget { get; set; }
    }

    public class VisualID
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("query")]
        public EmbededQuery Query { get; set; }
    }

    public class EmbededQuery
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }

    public class Dashboards
    {
        [JsonProperty("results")]
        public List<DashboardsResults> Results { get; set; }

        /// <summary>
        /// Starts Results as an empty list, so a newly constructed instance can be iterated without
        /// a null check.
        /// </summary>
        public Dashboards()
        {
            Results = new List<DashboardsResults>();
        }
    }

    public class DashboardsResults
    {
        /// <summary>
        /// Id is a string here, unlike Dashboard.Id; RedashClient passes it together with Slug to
        /// fetch the full dashboard.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("slug")]
        public string Slug { get; set; }
        [JsonProperty("is_draft")]
        public bool IsDraft { get; set; }
    }
}
