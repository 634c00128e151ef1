/*
 * Menu tree item for a cube. The table-like base class does the work, and this class only supplies
 * the Cube object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Cube : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Cube;

        public Cube(ICube model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
