using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsLookups : ApprovableSuggestion
{
    /// <summary>
    /// Suggested new lookup, known by name only until it is approved and created; its details
    /// rows (SuggestionsLookupsDetails) carry the same name.
    /// </summary>
    public string Lookup { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public string Source { get; set; }
}
