namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// A listed object whose change history can be shown: what identifies it and how its name is
    /// displayed.
    /// </summary>
    public interface IHistoryReadable
    {
        int Id { get; }

        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        string ObjectType { get; }

        string Subtype { get; }

        string Source { get; }

        string Name { get; }

        string Schema { get; }

        string Title { get; }

        bool? ShowSchema { get; }

        bool? ShowSchemaOverride { get; }

        /// <summary>
        /// The icon of a glossary entry's type; null for other objects.
        /// </summary>
        int? TypeIconId { get; }
    }
}
