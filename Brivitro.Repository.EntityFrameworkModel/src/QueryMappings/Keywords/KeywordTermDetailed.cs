/*
 * Glossary term keyword with a plain description and the id and title of its database.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;

public class KeywordTermDetailed : KeywordTerm
{
    public string DescriptionPlain { get; set; }
    public string DatabaseTitle { get; set; }
    public int DatabaseId { get; set; }
}
