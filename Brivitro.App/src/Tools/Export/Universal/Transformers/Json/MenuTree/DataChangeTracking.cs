/*
 * Menu tree item for data change tracking. The table-like base class does the work, and this class
 * supplies the DataChangeTracking object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class DataChangeTracking : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.DataChangeTracking;

        public DataChangeTracking(IDataChangeTracking model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
