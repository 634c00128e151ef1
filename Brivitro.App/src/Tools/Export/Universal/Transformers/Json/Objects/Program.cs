/*
 * Exports a program menu node in the shared procedure-like shape, with no members beyond its base.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Program : ProcedureLikeObject
{
    public Program(MenuTree.Program menuTreeItem) : base(menuTreeItem)
    {
    }
}
