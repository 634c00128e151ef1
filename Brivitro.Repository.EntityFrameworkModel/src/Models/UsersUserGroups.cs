/*
 * Join entity that links users to user groups, with its own Id key and audit fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UsersUserGroups : IMetadata
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int UserGroupId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// User navigates to Licenses through UserId rather than to a separate user type.
        /// </summary>
        public virtual Licenses User { get; set; }
        public virtual UserGroups UserGroup { get; set; }
    }
}
