/*
 * Serializes a views folder through the base type-folder object, with its item list written under
 * the "views" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Views : TypeFolderBaseObject
    {
        [JsonProperty("views")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Views(MenuTree.Folders.Views menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
