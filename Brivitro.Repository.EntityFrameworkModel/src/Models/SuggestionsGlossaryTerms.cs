using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsGlossaryTerms : ApprovableSuggestion
{
    /// <summary>
    /// Suggested new glossary term, known by its title only until it is approved and created; its
    /// details rows (SuggestionsGlossaryTermsDetails) carry the same term.
    /// </summary>
    public string Term { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public string Source { get; set; }
}
