/*
 * Records a link from one feedback item to an object named by the ObjectType and ObjectId pair,
 * plus creation and modification audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class FeedbackLinks : ILink, IObjectType, IMetadata
    {
        public int LinkId { get; set; }
        public int FeedbackId { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// Navigation to the linked feedback; a new instance leaves it null until it is set or
        /// loaded.
        /// </summary>
        public virtual Feedback Feedback { get; set; }
    }
}
