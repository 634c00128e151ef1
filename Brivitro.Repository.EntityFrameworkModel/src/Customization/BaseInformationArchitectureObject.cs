/*
 * Base entity for information-architecture objects: adds a title, description variants and audit
 * fields to CustomFieldsData, and through WorkflowStatusId and the WorkflowStatus navigation ties
 * each object to one workflow status.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    public class BaseInformationArchitectureObject : CustomFieldsData, IWorkflow
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int WorkflowStatusId { get; set; }

        public virtual WorkflowStatuses WorkflowStatus { get; set; }
    }
}
