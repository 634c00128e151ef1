/*
 * Serializes an entities folder as the base type-folder object, with its item list written under
 * "entities".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Entities : TypeFolderBaseObject
    {
        [JsonProperty("entities")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Entities(MenuTree.Folders.Entities menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
