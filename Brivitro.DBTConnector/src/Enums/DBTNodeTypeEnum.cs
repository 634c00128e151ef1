/*
 * Lists dbt node kinds; StringEnumConverter reads and writes the EnumMember values, so JSON "rpc"
 * maps to RPCCall and "sql" maps to SqlOperation.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brivitro.DBTConnector.Enums;
    
public static class DBTNodeTypeEnum
{
    /// <summary>
    /// The enum is nested in a static class, so code refers to it as DBTNodeTypeEnum.NodeType; a
    /// string not listed here fails deserialization.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum NodeType
    {
        [EnumMember(Value = "model")] Model,
        [EnumMember(Value = "analysis")] Analysis,
        [EnumMember(Value = "test")] Test,
        [EnumMember(Value = "snapshot")] Snapshot,
        [EnumMember(Value = "operation")] Operation,
        [EnumMember(Value = "seed")] Seed,
        [EnumMember(Value = "rpc")] RPCCall,
        [EnumMember(Value = "sql")] SqlOperation,
        [EnumMember(Value = "docs")] Documentation,
        [EnumMember(Value = "source")] Source,
        [EnumMember(Value = "macro")] Macro,
        [EnumMember(Value = "exposure")] Exposure,
        [EnumMember(Value = "metric")] Metric
    }
}
