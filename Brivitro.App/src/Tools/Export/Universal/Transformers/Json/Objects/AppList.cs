/*
 * Export object for an app list menu tree item; TableLikeObject supplies all its content from the
 * item it receives.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    internal class AppList : TableLikeObject
    {
        public AppList(Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.AppList menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
