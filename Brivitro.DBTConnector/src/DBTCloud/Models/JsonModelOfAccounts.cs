/*
 * Json.NET shapes for the accounts response: a data array of id and name pairs plus an
 * extra.pagination block with count and total_count. Ids are BigInteger, so values larger than a
 * long still deserialize.
 */
using System.Collections.Generic;
using System.Numerics;

using Newtonsoft.Json;

namespace Brivitro.DBTConnector.DBTCloud.Models;

public class JsonModelOfAccounts
{
    [JsonProperty("data")]
    public List<DataAccounts> Data { get; set; }
 
    [JsonProperty("extra")]
    public Extra Extra { get; set; }
}

public class DataAccounts
{
    [JsonProperty("id")]
    public BigInteger Id { get; set; }
 
    [JsonProperty("name")]
    public string Name { get; set; }
}

public class Extra
{
    [JsonProperty("pagination")]
    public Pagination Pagination { get; set; }
}

public class Pagination
{
    [JsonProperty("count")]
    public  int Count { get; set; }
 
    [JsonProperty("total_count")]
    public  int TotalCount { get; set; }
}
