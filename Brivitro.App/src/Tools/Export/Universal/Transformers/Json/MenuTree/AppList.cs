/*
 * Menu tree item for an app list. The table-like base class does the work, and this class only
 * supplies the AppList object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class AppList : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.AppList;

        public AppList(IAppList model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
