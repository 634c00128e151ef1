/*
 * Menu tree item for a visualization model. It fixes ObjectType and inherits the rest of its
 * behaviour from ReportLikeMenuTreeItem, not from Report itself.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Visualization : Base.ReportLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Visualization;

        public Visualization(IVisualization model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
