/*
 * Entity for a rule under a workflow status. It is described by RuleTarget and RuleType text and
 * can optionally be tied to a custom field, a role or a user group.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowRules : IMetadata
    {
        public int WorkflowRuleId { get; set; }
        public int WorkflowStatusId { get; set; }
        public string RuleTarget { get; set; }
        public string RuleType { get; set; }
        /// <summary>
        /// These three ids are nullable and independent, so a rule may carry any of them, all of
        /// them or none. Each one backs the matching navigation below.
        /// </summary>
        public int? CustomFieldId { get; set; }
        public int? RoleId { get; set; }
        public int? UserGroupId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual CustomFields CustomField { get; set; }
        public virtual UserGroups UserGroup { get; set; }
        public virtual Roles Role { get; set; }
        public virtual WorkflowStatuses WorkflowStatus { get; set; }
    }
}
