/*
 * A keyword string with an integer count, nothing more.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;

public class KeywordSimple
{
    public string Keyword { get; set; }
    public int Count { get; set; }
}
