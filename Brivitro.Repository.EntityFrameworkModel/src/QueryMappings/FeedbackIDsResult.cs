/*
 * Holds a feedback id with its creation date and an optional last-activity date.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

using System;

public class FeedbackIDsResult
{
    public int FeedbackID { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime? LastActivityDate { get; set; }
}
