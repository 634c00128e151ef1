/*
 * Serializes a graph edges folder through the base type-folder object, with the item list written
 * under "graph_edges".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class GraphEdges : TypeFolderBaseObject
    {
        [JsonProperty("graph_edges")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public GraphEdges(MenuTree.Folders.GraphEdges menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
