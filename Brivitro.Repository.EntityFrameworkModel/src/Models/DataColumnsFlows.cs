/*
 * Links a column on an inflow to a column on an outflow, both DataFlows records, optionally under
 * a DataProcesses record. It records how the data is transformed and where in a text the link was
 * found. DataFlows holds the reverse side in its DataColumnsFlowsInflow and
 * DataColumnsFlowsOutflow collections.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataColumnsFlows : CustomFieldsData, IMetadata, ITextCoordinators
    {
        public int DataColumnsFlowId { get; set; }
        /// <summary>
        /// Every end of the link is nullable, so a row may carry only the inflow side, only the
        /// outflow side, or both.
        /// </summary>
        public int? InflowId { get; set; }
        public int? InflowColumnId { get; set; }
        public int? OutflowId { get; set; }
        public int? OutflowColumnId { get; set; }
        public string Source { get; set; }
        public string LineageSource { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string InflowColumnType { get; set; }
        public string OutflowColumnType { get; set; }

        public virtual DataFlows Inflow { get; set; }
        public virtual DataFlows Outflow { get; set; }

        public string Transformation { get; set; }
        /// <summary>
        /// The text position comes in From/To pairs for line, character and index, and each bound
        /// is nullable on its own.
        /// </summary>
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public int? IndexFrom { get; set; }
        public int? IndexTo { get; set; }
        public bool? IsDirect { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public bool BlockEdit { get; set; }

        public string InflowTextValueType { get; set; }
        public string OutflowTextValueType { get; set; }
        public string InflowTextValue { get; set; }
        public string OutflowTextValue { get; set; }
        public int? ProcessId { get; set; }
        public virtual DataProcesses Process { get; set; }
    }
}
