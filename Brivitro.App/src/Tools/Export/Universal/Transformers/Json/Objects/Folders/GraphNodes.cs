/*
 * Serializes a graph nodes folder through the base type-folder object, with the item list written
 * under "graph_nodes".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class GraphNodes : TypeFolderBaseObject
    {
        [JsonProperty("graph_nodes")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public GraphNodes(MenuTree.Folders.GraphNodes menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
