/*
 * Serializes a lookups folder through the base type-folder object, with its item list written
 * under the "lookups" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Lookups : TypeFolderBaseObject
    {
        [JsonProperty("lookups")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Lookups(MenuTree.Folders.Lookups menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
