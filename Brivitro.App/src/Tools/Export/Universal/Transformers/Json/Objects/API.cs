/*
 * Export object for an API menu tree item; ProcedureLikeObject supplies all its content from the
 * item it receives.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    internal class API : ProcedureLikeObject
    {
        public API(Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.API menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
