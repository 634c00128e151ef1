/*
 * Declares a single search over documentations, domains, types, custom fields and free-text words;
 * unlike the sibling interfaces it takes no transaction parameter.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Search;

namespace Brivitro.Data.Base.Interfaces.Select.Search
{
    public interface ISearchCommands
    {
        List<SearchResultItem> Search(List<int> documentations, List<int> domains, List<string> types, List<CustomFieldSearchItem> allCustomFields, string words, List<CustomFieldSearchItem> customFieldSearchItems);
    }
}
