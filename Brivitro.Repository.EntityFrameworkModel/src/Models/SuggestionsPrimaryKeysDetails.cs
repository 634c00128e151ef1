/*
 * Detail row naming the rule behind a primary-key suggestion for one table column. It is keyed by
 * SuggestionDetailId rather than the RowId used by the other detail rows.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsPrimaryKeysDetails
{
    public int SuggestionDetailId { get; set; }

    public string RuleName { get; set; }

    public string PkName { get; set; }

    public int ColumnId { get; set; }

    public int TableId { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Columns Column { get; set; }
}
