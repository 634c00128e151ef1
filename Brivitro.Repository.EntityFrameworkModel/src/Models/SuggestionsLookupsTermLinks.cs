/*
 * A suggested link between a lookup and a glossary term, inheriting from ApprovableSuggestion,
 * with audit and source fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsLookupsTermLinks : ApprovableSuggestion
{
    public int LookupId { get; set; }

    public int TermId { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    public string Source { get; set; }

    public virtual Lookups Lookup { get; set; }

    /// <summary>
    /// GlossaryTerms navigation. The details class calls the same kind of navigation TermNavigation
    /// because it already has a string Term.
    /// </summary>
    public virtual GlossaryTerms Term { get; set; }
}
