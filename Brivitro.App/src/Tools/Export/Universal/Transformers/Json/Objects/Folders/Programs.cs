/*
 * Serializes a programs folder through the base type-folder object, with its item list written
 * under the "programs" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Programs : TypeFolderBaseObject
    {
        [JsonProperty("programs")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Programs(MenuTree.Folders.Programs menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
