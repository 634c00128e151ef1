/*
 * Defines the JSON shape of a Redash query result, whose data holds the result's column list.
 * Result.Id has no JsonProperty; the constructors and RedashClient fill it with the owning query
 * id. Placeholders built with null data stand in for queries that have no stored result.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.RedashConnector.Models
{
    public class QueryResult
    {
        [JsonProperty("query_result")]
        public Result Result { get; set; }

        /// <summary>
        /// Creates a Result with every member null, so callers can assign Result.Id without a null
        /// check; RedashClient does this for queries lacking a latest result.
        /// </summary>
        public QueryResult()
        {
            Result = new Result
            {
                ResultId = null,
                Data = null,
                Source = null,
                Id = null
            };
        }

        /// <summary>
        /// Same placeholder as the parameterless constructor, with the query id already set.
        /// </summary>
        public QueryResult(int QueryID)
        {
            Result = new Result
            {
                ResultId = null,
                Data = null,
                Source = null,
                Id = QueryID
            };
        }
    }

    public class Result
    {
        [JsonProperty("id")]
        public int? ResultId { get; set; }
        [JsonProperty("data")]
        public Data Data { get; set; }
        [JsonProperty("data_source_id")]
        public int? Source { get; set; }
        /// <summary>
        /// Not attributed; set in code to the query id rather than taken from the result id.
        /// </summary>
        public int? Id { get; set; }
    }

    public class Data
    {
        [JsonProperty("columns")]
        public List<Columns> Columns { get; set; }

        /// <summary>
        /// Columns starts empty, so a new Data has an iterable list.
        /// </summary>
        public Data()
        {
            Columns = new List<Columns>();
        }
    }

    public class Columns
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("friendly_name")]
        public string FriendlyName { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
