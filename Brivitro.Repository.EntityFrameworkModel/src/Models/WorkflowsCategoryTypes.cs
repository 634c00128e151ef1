/*
 * Entity that links a workflow to one category type string and has its own WorkflowCategoryTypeId
 * key. WorkflowId backs the Workflow navigation, which is the inverse of
 * Workflows.WorkflowsCategoryTypes.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowsCategoryTypes : IMetadata
    {
        public int WorkflowCategoryTypeId { get; set; }
        public int WorkflowId { get; set; }
        public string CategoryType { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Workflows Workflow { get; set; }

    }
}
