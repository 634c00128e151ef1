/*
 * Records that a process touches one object. ProcessId ties it to its DataProcesses owner,
 * Direction gives which way data moves, and ObjectType with ObjectId name the object without a
 * navigation property. Column-level links hang off it in two separate collections for its inflow
 * and outflow roles.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataFlows : IMetadata
    {
        /// <summary>
        /// Both collections start empty so column links can be added without null checks.
        /// </summary>
        public DataFlows()
        {
            DataColumnsFlowsInflow = new List<DataColumnsFlows>();
            DataColumnsFlowsOutflow = new List<DataColumnsFlows>();
        }

        public int FlowId { get; set; }
        public int ProcessId { get; set; }
        public string Direction { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Source { get; set; }
        public string LineageSource { get; set; }
        public string Status { get; set; }

        public virtual DataProcesses Process { get; set; }
        public virtual ICollection<DataColumnsFlows> DataColumnsFlowsInflow { get; set; }
        public virtual ICollection<DataColumnsFlows> DataColumnsFlowsOutflow { get; set; }
    }
}
