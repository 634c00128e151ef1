/*
 * Menu tree item for a dimension. The table-like base class does the work, and this class only
 * supplies the Dimension object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Dimension : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension;

        public Dimension(IDimension model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
