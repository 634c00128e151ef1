/*
 * Exports a graph-node menu node in the shared table-like shape, with no members beyond those of
 * its base.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class GraphNode : TableLikeObject
{
    public GraphNode(MenuTree.GraphNode menuTreeItem) : base(menuTreeItem)
    {
    }
}
