/*
 * Exports a sequence menu node in the shared table-like shape, with no members beyond its base.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Sequence : TableLikeObject
{
    public Sequence(MenuTree.Sequence menuTreeItem) : base(menuTreeItem)
    {
    }
}
