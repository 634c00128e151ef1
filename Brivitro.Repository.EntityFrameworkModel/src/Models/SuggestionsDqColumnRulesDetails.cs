/*
 * Detail row naming the rule behind a data-quality suggestion for one column, with the database,
 * table, column and rule ids and the rule's parameters.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsDqColumnRulesDetails
{
    public int RowId { get; set; }

    public string RuleName { get; set; }

    public int DatabaseId { get; set; }

    public int TableId { get; set; }

    public int ColumnId { get; set; }

    public int RuleId { get; set; }

    public string Parameters { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }
}
