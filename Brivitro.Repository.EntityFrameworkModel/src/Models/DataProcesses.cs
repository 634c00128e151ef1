/*
 * Describes a process run by a processor, which is identified by ProcessorType and ProcessorId. It
 * holds the process's script, language, descriptions and audit fields. Its flows and column-level
 * flows point back to it through ProcessId, and an optional linked source is joined through
 * LinkedSourceId.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataProcesses : IMetadata
    {
        /// <summary>
        /// Both child collections start empty so flows can be added without a null check.
        /// </summary>
        public DataProcesses()
        {
            DataFlows = new List<DataFlows>();
            DataColumnsFlows = new List<DataColumnsFlows>();
        }
        public int ProcessId { get; set; }
        public string Name { get; set; }
        public string ExternalId { get; set; }
        public string ProcessorType { get; set; }
        public int ProcessorId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Source { get; set; }
        public string LineageSource { get; set; }
        public string Script { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Description is stored next to DescriptionPlain and DescriptionSearch as separate fields,
        /// and nothing in this class keeps the three in step.
        /// </summary>
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public string Language { get; set; }
        public virtual ICollection<DataFlows> DataFlows { get; set; }
        public virtual ICollection<DataColumnsFlows> DataColumnsFlows { get; set; }
        public virtual LinkedSources LinkedSource { get; set; }
        public int? LinkedSourceId { get; set; }
        public string Status { get; set; }
        public bool BlockEdit { get; set; }
        public int? ProcessOrder { get; set; }
    }
}
