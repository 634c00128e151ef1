/*
 * Shape of one feedback entry: its id, an optional user, creation and modification timestamps, a
 * type, comment text, a rating stored as a nullable byte (0 to 255, or null) and an optional
 * resolved flag.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IFeedback
    {
        public int FeedbackId { get; set; }
        public int? UserId { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }
        public byte? Rating { get; set; }
        public bool? Resolved { get; set; }
    }
}
