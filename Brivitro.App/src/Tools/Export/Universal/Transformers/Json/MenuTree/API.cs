/*
 * Menu tree item for an API. The procedure-like base class does the work, and this class only
 * supplies the Api object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class API : Base.ProcedureLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Api;

        public API(IAPI model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
