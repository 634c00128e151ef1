/*
 * Serializes a procedures folder through the base type-folder object, with the item list written
 * under "procedures".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Procedures : TypeFolderBaseObject
    {
        [JsonProperty("procedures")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Procedures(MenuTree.Folders.Procedures menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
