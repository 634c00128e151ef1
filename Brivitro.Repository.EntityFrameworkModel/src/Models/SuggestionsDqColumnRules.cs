/*
 * A suggested data-quality rule for one column. It carries its table and database ids, the rule id
 * as text with its parameters, an optional probability and score, and approval details.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsDqColumnRules
{
    public int SuggestionId { get; set; }

    public int DatabaseId { get; set; }

    public int TableId { get; set; }

    public int ColumnId { get; set; }

    public string RuleId { get; set; }

    public string Parameters { get; set; }

    public int? Probability { get; set; }

    public int? Score { get; set; }

    /// <summary>
    /// A nullable bool has three states: true, false and null. ApprovedBy and ApprovedAt are
    /// optional as well.
    /// </summary>
    public bool? Approved { get; set; }

    public string ApprovedBy { get; set; }

    public DateTime? ApprovedAt { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public string Source { get; set; }

    public virtual Columns Column { get; set; }
}
