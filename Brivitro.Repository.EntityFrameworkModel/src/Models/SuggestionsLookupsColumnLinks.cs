/*
 * A suggested link between a lookup and a column, by LookupId and ColumnId, inheriting from
 * ApprovableSuggestion. It carries audit and source fields and a navigation to each side.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsLookupsColumnLinks : ApprovableSuggestion
{
    public int LookupId { get; set; }

    public int ColumnId { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public string Source { get; set; }

    public virtual Columns Column { get; set; }

    public virtual Lookups Lookup { get; set; }
}
