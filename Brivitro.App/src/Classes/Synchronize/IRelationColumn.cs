using Brivitro.App.Classes.Synchronize.Tools;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// A column as a relation's column chooser shows it: identity, names, position and the keys
    /// it takes part in.
    /// </summary>
    public interface IRelationColumn
    {
        int ColumnId { get; }
        string Name { get; }
        string Title { get; }
        string Path { get; }
        int? OrdinalPosition { get; }
        ColumnUniqueConstraintWithFkDataContainer UniqueConstraintsDataContainer { get; }
    }
}
