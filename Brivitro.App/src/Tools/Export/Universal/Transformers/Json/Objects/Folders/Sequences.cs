/*
 * Serializes a sequences folder through the base type-folder object, with its item list written
 * under the "sequences" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Sequences : TypeFolderBaseObject
    {
        [JsonProperty("sequences")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Sequences(MenuTree.Folders.Sequences menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
