/*
 * Serializes a jobs folder through the base type-folder object, with its item list written under
 * the "jobs" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Jobs : TypeFolderBaseObject
    {
        [JsonProperty("jobs")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Jobs(MenuTree.Folders.Jobs menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
