/*
 * Menu tree item for a sequence model. It only fixes ObjectType and relies on
 * TableLikeMenuTreeItem for everything else.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Sequence : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Sequence;

        public Sequence(ISequence model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
