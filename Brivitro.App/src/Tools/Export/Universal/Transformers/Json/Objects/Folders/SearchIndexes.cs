/*
 * Serializes a search indexes folder through the base type-folder object, with the item list
 * written under "search_indexes".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class SearchIndexes : TypeFolderBaseObject
    {
        [JsonProperty("search_indexes")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public SearchIndexes(MenuTree.Folders.SearchIndexes menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
