/*
 * Adds a tag title to the glossary fields inherited from KeywordTerm.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

public class KeywordBase : KeywordTerm
{
    public string TagTitle { get; set; }
}
