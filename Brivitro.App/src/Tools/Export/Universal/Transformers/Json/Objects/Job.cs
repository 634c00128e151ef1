/*
 * Exports a job menu node in the shared procedure-like shape, with no members beyond its base.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Job : ProcedureLikeObject
{
    public Job(MenuTree.Job menuTreeItem) : base(menuTreeItem)
    {
    }
}
