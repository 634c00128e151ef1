/*
 * Exports a menu-tree dashboard item through the report-like base class and adds no members of its
 * own.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class Dashboard : ReportLikeObject
    {
        public Dashboard(MenuTree.Dashboard menuTreeItem) : base(menuTreeItem)
        { }
    }
}
