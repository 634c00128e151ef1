namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// A column that can be dragged onto a lookup to link it.
    /// </summary>
    public interface ILookupDraggable
    {
        /// <summary>
        /// Id of the column.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Id of the lookup the column is linked to; null when it has none.
        /// </summary>
        int? LookupId { get; }

        /// <summary>
        /// Name of the column shown in messages.
        /// </summary>
        string FullName { get; }
    }
}
