namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// A dragged object that can stand under a parent of its own kind.
    /// </summary>
    public interface INavigationDraggableWithHierarchicalStructure : INavigationDraggable
    {
        int? ParentId { get; }
    }
}
