/*
 * Serializes a packages folder through the base type-folder object, with its item list written
 * under the "packages" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Packages : TypeFolderBaseObject
    {
        [JsonProperty("packages")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Packages(MenuTree.Folders.Packages menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
