/*
 * Entity for one comment on a Feedback, with an optional UserId, the comment text, an Action
 * string, audit fields, and navigations back to the feedback and the Licenses user.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// This class is declared without partial, unlike its neighbouring entities, so no other
    /// partial declaration can add members to it.
    /// </summary>
    public class FeedbackComments
    {
        public int CommentId { get; set; }
        public int FeedbackId { get; set; }
        public int? UserId { get; set; }
        public string Comment { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Action { get; set; }
        public int? SourceId { get; set; }

        public virtual Feedback Feedback { get; set; }
        public virtual Licenses User { get; set; }
    }
}
