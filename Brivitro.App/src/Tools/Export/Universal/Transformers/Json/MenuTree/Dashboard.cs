/*
 * Menu tree item for a dashboard. The report-like base class does the work, and this class only
 * supplies the Dashboard object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Dashboard : Base.ReportLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Dashboard;

        public Dashboard(IDashboard model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
