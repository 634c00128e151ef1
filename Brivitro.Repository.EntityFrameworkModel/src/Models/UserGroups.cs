/*
 * Entity for a named user group that links to permissions, to member users through
 * UsersUserGroups, and to workflow rules. The constructor creates all three collections empty, so
 * items can be added to a new group without null checks.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UserGroups : IMetadata
    {
        public UserGroups()
        {
            Permissions = new List<Permissions>();
            UsersUserGroups = new List<UsersUserGroups>();
            WorkflowRules = new List<WorkflowRules>();
        }

        public int UserGroupId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Default is a plain flag, and nothing in this class limits how many groups have it set.
        /// </summary>
        public bool Default { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        public virtual ICollection<Permissions> Permissions { get; set; }
        public virtual ICollection<UsersUserGroups> UsersUserGroups { get; set; }
        public virtual ICollection<WorkflowRules> WorkflowRules { get; set; }
    }
}
