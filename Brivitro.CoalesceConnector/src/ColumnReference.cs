/*
 * Points at one column through the ID of its node and its own ID.
 */
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class ColumnReference
    {
        public string NodeID { get; set; }
        public string ColumnID { get; set; }
    }
}
