namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// A dragged glossary term; its type decides into which type folder it may be dropped.
    /// </summary>
    public interface IDraggableTerm
    {
        int? TypeId { get; }
    }
}
