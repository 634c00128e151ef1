/*
 * Exports a graph-edge menu node in the shared table-like shape, adding nothing of its own.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class GraphEdge : TableLikeObject
{
    public GraphEdge(MenuTree.GraphEdge menuTreeItem) : base(menuTreeItem)
    {
    }
}
