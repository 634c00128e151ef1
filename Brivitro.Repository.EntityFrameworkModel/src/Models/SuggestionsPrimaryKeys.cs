/*
 * Suggests one column of a table for a named primary key, inheriting from ApprovableSuggestion.
 * One row holds one column, so a key over several columns takes several rows that share PkName.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsPrimaryKeys : ApprovableSuggestion
{
    public string PkName { get; set; }

    public int ColumnId { get; set; }

    public int TableId { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Columns Column { get; set; }
}
