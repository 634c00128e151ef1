/*
 * Detail row behind a lookup-to-term link suggestion: the rule name, the lookup by id, name and
 * title, the term by id and text, the database, and a TopValues string.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsLookupsTermLinksDetails
{
    public int RowId { get; set; }

    public string RuleName { get; set; }

    public int LookupId { get; set; }

    public string LookupName { get; set; }

    public string LookupTitle { get; set; }

    public int TermId { get; set; }

    public string Term { get; set; }

    public int DatabaseId { get; set; }

    public string DatabaseTitle { get; set; }

    public string TopValues { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Lookups Lookup { get; set; }

    /// <summary>
    /// Named TermNavigation because the string property Term already uses that name. It points to
    /// the GlossaryTerms row.
    /// </summary>
    public virtual GlossaryTerms TermNavigation { get; set; }
}
