/*
 * Adapts a ColumnRow to IRelationColumn by reading each property from the wrapped row on every
 * access, so later changes to the row show through; Position surfaces as OrdinalPosition.
 */
using Brivitro.App.Classes.Synchronize.Tools;

namespace Brivitro.App.Classes.Synchronize
{
    public class RelationColumn : IRelationColumn
    {
        private readonly ColumnRow row;

        public RelationColumn(ColumnRow row)
        {
            this.row = row;
        }

        public int ColumnId => row.Id;
        public string Name => row.Name;
        public string Title => row.Title;
        public string Path => row.Path;
        public int? OrdinalPosition => row.Position;
        public ColumnUniqueConstraintWithFkDataContainer UniqueConstraintsDataContainer => row.UniqueConstraintsDataContainer;
    }
}
