using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// A dragged object that knows where it was documented (desktop or web).
    /// </summary>
    public interface INavigationDraggableWithSource : INavigationDraggable
    {
        UserTypeEnum.UserType Source { get; }
    }
}
