/*
 * Serializes a structures folder through the base type-folder object, with the item list written
 * under "structures".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Structures : TypeFolderBaseObject
    {
        [JsonProperty("structures")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Structures(MenuTree.Folders.Structures menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
