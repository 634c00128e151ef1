/*
 * Serializes a sources folder through the base type-folder object, with its item list written
 * under the "sources" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Sources : TypeFolderBaseObject
    {
        [JsonProperty("sources")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Sources(MenuTree.Folders.Sources menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
