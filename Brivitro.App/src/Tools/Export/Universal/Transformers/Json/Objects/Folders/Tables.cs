/*
 * Serializes a tables folder through the base type-folder object, with its item list written under
 * the "tables" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Tables : TypeFolderBaseObject
    {
        [JsonProperty("tables")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Tables(MenuTree.Folders.Tables menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
