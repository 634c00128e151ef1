using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// Envelope of every Hevo API response: the payload under "data" and, for lists, the cursor under
    /// "pagination".
    /// </summary>
    public class HevoResponseWrapper<T>
    {
        [JsonProperty("data")]
        public T Data { get; set; }

        [JsonProperty("pagination")]
        public HevoPagination Pagination { get; set; }

        public HevoResponseWrapper()
        {
        }

        public HevoResponseWrapper(T data, HevoPagination pagination)
        {
            Data = data;
            Pagination = pagination;
        }
    }
}
