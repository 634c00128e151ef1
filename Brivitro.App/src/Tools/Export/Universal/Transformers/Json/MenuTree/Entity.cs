/*
 * Menu-tree item that wraps an IEntity model. It reports the Entity object type and passes the
 * model and parent to the table-like base constructor, adding nothing else.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Entity : TableLikeMenuTreeItem
    {
        internal override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Entity;
        
        public Entity(IEntity model, IMenuTreeItem parent) : base(model, parent)
        {
            
        }
    }
}
