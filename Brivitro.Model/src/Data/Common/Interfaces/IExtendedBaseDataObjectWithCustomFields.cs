namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// A documented object (table-like, procedure-like or report-like) as the repository stores
    /// it: what it is, where it is and how it is described.
    /// </summary>
    public interface IExtendedBaseDataObjectWithCustomFields
    {
        int Id { get; }
        int DatabaseId { get; }

        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        string ObjectType { get; }
        string Schema { get; }
        string Name { get; }
        string Title { get; }
        string Description { get; }
        string Definition { get; }
        string ExternalId { get; }
        System.DateTime? DbmsCreationDate { get; }
        System.DateTime? DbmsLastModificationDate { get; }
    }
}
