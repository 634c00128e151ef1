/*
 * Records a suggestion's optional probability and score together with its approval outcome,
 * approver and approval time.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class ApprovableSuggestion
{
    public int SuggestionId { get; set; }
    public int? Probability { get; set; }

    public int? Score { get; set; }

    public bool? Approved { get; set; }

    public string ApprovedBy { get; set; }

    public DateTime? ApprovedAt { get; set; }
}
