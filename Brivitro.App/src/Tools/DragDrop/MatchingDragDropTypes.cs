/*
 * Static predicates that say whether a drag between two object types is one of the linking pairs:
 * a term onto a term-linkable object, the reverse, or a lookup onto a column.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.DragDrop
{
    internal static class MatchingDragDropTypes
    {
        /// <summary>
        /// A null dragged type never equals Term, so it fails before the target is checked.
        /// </summary>
        public static bool IsValidTermToObjectDragDrop(SharedObjectTypeEnum.ObjectType? dragged, SharedObjectTypeEnum.ObjectType? target)
        {
            return dragged == SharedObjectTypeEnum.ObjectType.Term
                    && SharedObjectTypeEnum.IsTermLinkable(target, true);
        }
        
        public static bool IsValidObjectToTermDragDrop(SharedObjectTypeEnum.ObjectType? dragged, SharedObjectTypeEnum.ObjectType? target)
        {
            return SharedObjectTypeEnum.IsTermLinkable(dragged, true)
                         && target == SharedObjectTypeEnum.ObjectType.Term;
        }
        
        /// <summary>
        /// This overload checks only the dragged type and places no condition on a target.
        /// </summary>
        public static bool IsValidObjectToTermDragDrop(SharedObjectTypeEnum.ObjectType? dragged)
        {
            return SharedObjectTypeEnum.IsTermLinkable(dragged, true);
        }

        public static bool IsValidLookupToObjectDragDrop(SharedObjectTypeEnum.ObjectType? dragged, SharedObjectTypeEnum.ObjectType? target)
        {
            // Only a Lookup dropped on a Column passes; a null on either side fails the equality.
            return dragged == SharedObjectTypeEnum.ObjectType.Lookup
                   && target == SharedObjectTypeEnum.ObjectType.Column;
        }
    }
}
