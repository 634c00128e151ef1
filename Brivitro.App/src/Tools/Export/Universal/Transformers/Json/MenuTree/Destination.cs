/*
 * Menu tree item for a destination. The table-like base class does the work, and this class only
 * supplies the Destination object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Destination : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Destination;

        public Destination(IDestination model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
