/*
 * Menu tree item for a graph edge model. It only fixes ObjectType and leaves all other export
 * behaviour to TableLikeMenuTreeItem.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class GraphEdge : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.GraphEdge;

        public GraphEdge(IGraphEdge model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
