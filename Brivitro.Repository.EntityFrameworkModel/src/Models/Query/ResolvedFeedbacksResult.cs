/*
 * Reports one feedback's outcome: a nullable result, the feedback ID, a comment and a type.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class ResolvedFeedbacksResult
    {
        public bool? Result { get; set; }

        public int FeedbackId { get; set; }

        public string Comment { get; set; }

        public string Type { get; set; }
    }
}
