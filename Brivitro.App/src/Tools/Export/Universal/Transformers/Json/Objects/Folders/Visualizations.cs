/*
 * Serializes a visualizations folder through the base type-folder object, with the item list
 * written under "visualizations".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Visualizations : TypeFolderBaseObject
    {
        [JsonProperty("visualizations")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Visualizations(MenuTree.Folders.Visualizations menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
