/*
 * Serializes a topics folder through the base type-folder object, with its item list written under
 * the "topics" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Topics : TypeFolderBaseObject
    {
        [JsonProperty("topics")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Topics(MenuTree.Folders.Topics menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
