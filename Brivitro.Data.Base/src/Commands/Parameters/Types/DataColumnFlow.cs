/*
 * Describes one column-level data flow from an inflow to an outflow. It holds nullable ids for the
 * process and both ends, so either end may be absent, along with their type strings, a
 * transformation, line, character and index ranges, text values, status, a directness flag and a
 * lineage source, plus inherited custom fields.
 */
using System.Diagnostics;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// Shows a flow in the debugger as type[id]-&gt;type[id]. For example, types A and B with ids 5
    /// and 9 display as A[5]-&gt;B[9].
    /// </summary>
    [DebuggerDisplay("{InflowColumnType}[{InflowColumnId}]->{OutflowColumnType}[{OutflowColumnId}]")]
    public class DataColumnFlow : BaseWithCustomFields
    {
        public int DataColumnsFlowId { get; set; }
        public int? DataProcessId { get; set; }
        public int? InflowId { get; set; }
        public int? InflowColumnId { get; set; }
        public int? OutflowColumnId { get; set; }
        public int? OutflowId { get; set; }
        public string InflowColumnType { get; set; }
        public string OutflowColumnType { get; set; }
        public string Transformation { get; set; }
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public int? IndexFrom { get; set; }
        public int? IndexTo { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public bool? IsDirect { get; set; }
        public bool BlockEdit { get; set; }
        public string InflowTextValueType { get; set; }
        public string InflowTextValue { get; set; }
        public string OutflowTextValueType { get; set; }
        public string OutflowTextValue { get; set; }
        public string LineageSource { get; set; }
    }
}
