using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// A dragged element of an object (a column, key, parameter ...) that is linked to a term
    /// through its parent object.
    /// </summary>
    public interface IElementTermDraggable
    {
        SharedObjectTypeEnum.ObjectType ParentObjectTypeForLinking { get; }
        int ParentObjectIdForLinking { get; }
        int ElementIdForLinking { get; }
        SharedObjectTypeEnum.ObjectType ElementTypeForLinking { get; }
    }
}
