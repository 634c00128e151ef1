/*
 * Feedback entity with a type, comment, optional rating and resolved flag, audit fields, and an
 * optional UserId tied to a Licenses user. It owns FeedbackComments and FeedbackLinks collections,
 * which the constructor starts empty.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Feedback : IFeedback
    {
        public Feedback()
        {
            // Both collections start as empty lists, so a new Feedback can take children without
            // null checks.
            FeedbackComments = new List<FeedbackComments>();
            FeedbackLinks = new List<FeedbackLinks>();
        }

        public int FeedbackId { get; set; }
        public int? UserId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Rating is a nullable byte, so any value that is set falls between 0 and 255.
        /// </summary>
        public byte? Rating { get; set; }
        public bool? Resolved { get; set; }
        public int? SourceId { get; set; }

        public virtual ICollection<FeedbackComments> FeedbackComments { get; set; }
        public virtual ICollection<FeedbackLinks> FeedbackLinks { get; set; }
        public virtual Licenses User { get; set; }
    }
}
