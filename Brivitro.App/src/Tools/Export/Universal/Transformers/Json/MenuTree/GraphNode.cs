/*
 * Menu tree item for a graph node model. It only fixes ObjectType and leaves all other export
 * behaviour to TableLikeMenuTreeItem.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class GraphNode : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.GraphNode;

        public GraphNode(IGraphNode model, IMenuTreeItem parent) : base(model, parent)
        {

        }
    }
}
