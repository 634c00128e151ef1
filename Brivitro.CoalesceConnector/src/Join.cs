/*
 * Holds a join condition as one string, referenced by SourceMapping.Join.
 */
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class Join
    {
        public string JoinCondition { get; set; }
    }
}
