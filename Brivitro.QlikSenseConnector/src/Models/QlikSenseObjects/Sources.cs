/*
 * Maps a JSON response whose data array holds data connection entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects
{
    public class Sources
    {
        [JsonProperty("data")]
        public List<SourceItem> Data { get; set; }
    }
}
