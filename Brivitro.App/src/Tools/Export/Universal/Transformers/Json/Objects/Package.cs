/*
 * Exports a package menu node in the shared procedure-like shape, with no members beyond its base.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Package : ProcedureLikeObject
{
    public Package(MenuTree.Package menuTreeItem) : base(menuTreeItem)
    {
    }
}
