/*
 * Defines JSON shapes for Redash data sources. LinkedSources carries only the id that RedashClient
 * uses to fetch each full LinkedSource, with its name, type, syntax and raw options object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Brivitro.RedashConnector.Models
{
    public class LinkedSource
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("syntax")]
        public string Notation { get; set; }
        [JsonProperty("options")]
        public JObject Options { get; set; }
    }

    public class LinkedSources
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
