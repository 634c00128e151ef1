/*
 * Menu tree item for a topic model. It only fixes ObjectType and inherits the rest from
 * TableLikeMenuTreeItem.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Topic : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Topic;

        public Topic(ITopic model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
