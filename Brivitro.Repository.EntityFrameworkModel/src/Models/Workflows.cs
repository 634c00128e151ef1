/*
 * Entity for a named workflow that owns its statuses and its category type entries. The
 * constructor creates both collections empty, so a new workflow can be filled without null checks.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Workflows : IMetadata
    {
        public Workflows()
        {
            WorkflowStatuses = new List<WorkflowStatuses>();
            WorkflowsCategoryTypes = new List<WorkflowsCategoryTypes>();
        }

        public int WorkflowId { get; set; }
        public string Name { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Virtual so that Entity Framework can supply lazy-loading proxies for these collections.
        /// </summary>
        public virtual ICollection<WorkflowStatuses> WorkflowStatuses { get; set; }
        public virtual ICollection<WorkflowsCategoryTypes> WorkflowsCategoryTypes { get; set; }
    }
}
