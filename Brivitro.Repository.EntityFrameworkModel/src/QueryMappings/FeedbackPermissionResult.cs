namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

/// <summary>
/// One permission action code granted on a feedback item.
/// </summary>
public class FeedbackPermissionResult
{
    public int FeedbackId { get; set; }
    public int PermissionId { get; set; }
    public string ActionCode { get; set; }
}
