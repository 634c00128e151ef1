/*
 * Holds a feedback id with its creation date, a type label and a three-state resolved flag.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

using System;

public class ObjectFeedbackIDsResult
{
    public int FeedbackId { get; set; }
    public DateTime CreationDate { get; set; }
    public string Type { get; set; }
    public bool? Resolved { get; set; }
}
