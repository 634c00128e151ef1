/*
 * Records that a user follows an object given by the ObjectType and ObjectId pair, together with
 * creation and modification audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Following : IMetadata
    {
        public int FollowingId { get; set; }
        public int UserId { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// Navigation to the following user; it is typed Licenses rather than a user class, and it
        /// starts null on a new instance.
        /// </summary>
        public virtual Licenses User { get; set; }
    }
}
