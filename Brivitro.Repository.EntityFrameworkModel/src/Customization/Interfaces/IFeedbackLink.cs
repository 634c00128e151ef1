/*
 * Ties a feedback entry, through FeedbackId, to an object identified by its type, an optional
 * object id and a Dbms string.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IFeedbackLink
    {
        int LinkId { get; set; }
        int FeedbackId { get; set; }
        string ObjectType { get; set; }
        int? ObjectId { get; set; }
        string Dbms { get; set; }
    }
}
