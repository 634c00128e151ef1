/*
 * Serializes a forms folder through the base type-folder object, with its item list written under
 * the "forms" key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Forms : TypeFolderBaseObject
    {
        [JsonProperty("forms")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Forms(MenuTree.Folders.Forms menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
