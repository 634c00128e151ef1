using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// Pagination info of a list response; StartingAfter is the cursor of the next page and is null
    /// on the last page.
    /// </summary>
    public class HevoPagination
    {
        [JsonProperty("starting_after")]
        public string StartingAfter { get; set; }

        [JsonProperty("limit")]
        public int? Limit { get; set; }
    }
}
