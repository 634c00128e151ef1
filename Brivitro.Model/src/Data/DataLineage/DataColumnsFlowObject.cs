/*
 * One column-level mapping in data lineage, filled from a DbDataReader through
 * DbDataReaderInitializer. It has an inflow side and an outflow side, each given by an id, a
 * column id, name, path and type, and a text value with its own type. It also carries the
 * transformation, description, line, character and index ranges, and source and status strings.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    public class DataColumnsFlowObject : IInitializable
    {
        public int DataColumnsFlowId { get; set; }
        public int? DataProcessId { get; set; }
        public int? InflowId { get; set; }
        public int? InflowColumnId { get; set; }
        public string InflowColumnName { get; set; }
        public string InflowColumnPath { get; set; }
        public string InflowColumnType { get; set; }
        public string InflowTextValueType { get; set; }
        public string InflowTextValue { get; set; }
        public int? OutflowId { get; set; }
        public int? OutflowColumnId { get; set; }
        public string OutflowColumnName { get; set; }
        public string OutflowColumnPath { get; set; }
        public string OutflowColumnType { get; set; }
        public string OutflowTextValueType { get; set; }
        public string OutflowTextValue { get; set; }
        public string Transformation { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The From/To pairs form three independent nullable ranges (line, char and index), and any
        /// of them may be unset on its own.
        /// </summary>
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public int? IndexFrom { get; set; }
        public int? IndexTo { get; set; }
        /// <summary>
        /// IsDirect and BlockEdit are nullable, so a row may leave them unset rather than false.
        /// </summary>
        public bool? IsDirect { get; set; }
        public bool? BlockEdit { get; set; }
        public string Source { get; set; }
        public string LineageSource { get; set; }
        public string Status { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
