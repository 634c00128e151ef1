/*
 * Groups feedback by type and a three-state resolved flag, and the only constructor requires both
 * values.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class FeedbackGroup
{
    public string Type { get; set; }
    public bool? Resolved { get; set; }

    public FeedbackGroup(string type, bool? resolved)
    {
        Type = type;
        Resolved = resolved;
    }
}
