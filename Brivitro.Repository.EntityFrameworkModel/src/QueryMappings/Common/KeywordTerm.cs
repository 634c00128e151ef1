/*
 * Base of the keyword mappings, holding optional glossary term and icon ids and the term and type
 * titles.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

public class KeywordTerm
{
    public int? GlossaryTermId { get; set; }
    public int? GlossaryIconId { get; set; }
    public string GlossaryTermTitle { get; set; }
    public string GlossaryTypeTitle { get; set; }
}
