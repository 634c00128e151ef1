using Brivitro.Model.Data.Search;

namespace Brivitro.App.Tools.Search
{
    /// <summary>
    /// One row of the search panel's results: a found object or element, which the main control
    /// opens and highlights.
    /// </summary>
    public class ResultItem : SearchResultItem
    {
    }
}
