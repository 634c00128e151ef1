namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// An object that can be dragged onto a data lineage flow: what it is and how it is named.
    /// </summary>
    public interface IFlowDraggable
    {
        int Id { get; }

        /// <summary>
        /// The name without schema or title.
        /// </summary>
        string BaseName { get; }

        string Title { get; }

        string Schema { get; }

        Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType { get; }

        Brivitro.Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; }
    }
}
