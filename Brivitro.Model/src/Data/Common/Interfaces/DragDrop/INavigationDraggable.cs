using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// An object that can be dragged in the navigation tree or from a grid onto it.
    /// </summary>
    public interface INavigationDraggable
    {
        int Id { get; }

        SharedObjectTypeEnum.ObjectType ObjectType { get; }

        /// <summary>
        /// Id of the database (container) the object belongs to.
        /// </summary>
        int ContainerId { get; }
    }
}
